namespace Baidu.VR
{
    public partial class Brightness
    {
        public partial class Controller
        {
            /// <summary>A controller that asks for no level until Show or Brightness sets one.</summary>
            public Controller()
            {
                id = -1;
                brightness = 1.0f;
            }

            /// <summary>A controller that asks for this level at once.</summary>
            public Controller(float brightness) : this()
            {
                Show(brightness);
            }
        }
    }
}
