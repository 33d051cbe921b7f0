using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

namespace Tests.Experiments
{
    [Collection("Unity")]
    public class FrictionTests
    {
        // phy_zenvano_010, friction on a cart: the slider gives the coefficient 0.25 + 0.46·f (and
        // greys the board), each hooked weight adds 0.05 kg to the 0.3 kg cart, the cart's maximum
        // static friction is m·g·μ, and the scale reads the hook's pull-down at 0.0228 a newton.
        [Fact]
        public void CartFrictionIsMassTimesGTimesTheSliderCoefficient()
        {
            phy_zenvano_010 lab = Rig.Controller<phy_zenvano_010>();
            lab.enabled = false;                      // its Start wants the whole scene
            phy_zenvano_010.instance = lab;
            Lab3D.languagesDic["D0110"] = "μ=";
            lab.frictionSlider = Rig.Slider(); lab.vrfrictionSlider = Rig.Slider();
            lab.FrictionSliderText = Rig.Child(lab.transform, "text", true);
            lab.vrFrictionSliderText = Rig.Child(lab.transform, "vrtext", true);
            lab.board = new Material(Shader.Find("Standard"));
            Transform[] weights = new Transform[4];
            for (int i = 0; i < 4; i++)
            {
                phy_zenvano_010_GouMa w = Rig.Child(lab.transform, "gouma" + i).gameObject.AddComponent<phy_zenvano_010_GouMa>();
                w.enabled = false;                    // its Start looks for the cart in the scene
                w.onTheCar = i % 2 == 0;
                weights[i] = w.transform;
            }
            lab.gouma1 = weights[0]; lab.gouma2 = weights[1]; lab.gouma3 = weights[2]; lab.gouma4 = weights[3];

            lab.FrictionChange(0.5f);
            lab.UpdateGouMaNum();

            Assert.Equal(0.48f, lab.frictionNum, 5);
            Assert.Equal(0.85f, lab.board.color.r, 5);
            Assert.Equal(0.5f, lab.vrfrictionSlider.value);
            Assert.Equal("μ=0.48", lab.vrFrictionSliderText.GetComponent<Text>().text);
            Assert.Equal(2, phy_zenvano_010_GouMa.gouMaNum);

            GameObject spring = new GameObject("tanhuang");
            spring.AddComponent<Rigidbody>();
            Transform hook = Rig.Child(spring.transform, "gouzi");
            hook.localPosition = new Vector3(0, 0.08f, 0);   // pulled 0.0228 below rest: 1 N
            phy_zenvano_010_Car car = Cart(spring);
            Lab3D.mouseState = 0;
            CameraMain_S.IsChange = false;

            Engine.Run(1);

            Assert.Empty(Engine.Exceptions);
            Assert.Equal((0.3f + 0.05f * 2) * 9.81f * 0.48f, car.friction, 4);
            Assert.Equal(1f, car.force, 3);
            Assert.Equal("F:1.00", car.fritiontext.text);
            Assert.False(car.isMove);                 // 1 N is below 1.2 × 1.88 N: the cart stays
        }

        // Dragging the spring in VR with the cart moving: the reading is m·a plus friction, a being
        // the plain mean of the last three acceleration samples, new each step.
        [Fact]
        public void VrDragReadsTheMeanOfTheLastThreeAccelerations()
        {
            phy_zenvano_010 lab = Rig.Controller<phy_zenvano_010>();
            lab.enabled = false;
            phy_zenvano_010.instance = lab;
            lab.frictionNum = 0.5f;
            phy_zenvano_010_GouMa.gouMaNum = 2;
            GameObject spring = new GameObject("tanhuang");
            spring.AddComponent<Rigidbody>();
            Rig.Child(spring.transform, "gouzi");
            phy_zenvano_010_Car car = Cart(spring);
            Lab3D.mouseState = 0;
            CameraMain_S.IsChange = false;
            Engine.Run(1);

            Lab3D.mouseState = 1;
            CameraMain_S.IsChange = true;
            spring.layer = 8;
            car.isMove = true;
            // Steps of 0.05, 0.10, 0.15: each speed is one step over 0.02 s and 50, so every
            // acceleration sample is 0.05 / 0.02 / 10 = 0.25.
            foreach (float x in new[] { 0.05f, 0.15f, 0.30f })
            {
                spring.transform.position = new Vector3(x, 0.032f, 0f);
                Engine.Run(1);
            }

            Assert.Empty(Engine.Exceptions);
            Assert.Equal(0.25f, car.aSpeed, 4);
            Assert.Equal(0.4f * 0.25f + car.friction, car.force, 4);
        }

        static phy_zenvano_010_Car Cart(GameObject spring)
        {
            phy_zenvano_010_Car car = new GameObject("car").AddComponent<phy_zenvano_010_Car>();
            car.gameObject.AddComponent<Rigidbody>();
            car.tanHuang = spring.transform;
            car.jiantouUp = Rig.Child(car.transform); car.jiantouDown = Rig.Child(car.transform);
            car.jiantouf = Rig.Child(car.transform); car.jiantouF = Rig.Child(car.transform);
            car.dir = Rig.Child(car.transform); car.max = Rig.Child(car.transform);
            car.fritiontext = car.jiantouF.gameObject.AddComponent<TextMesh>();
            car.tanHuangTC = new GameObject("tc1").AddComponent<TCControler>();
            car.carTC = new GameObject("tc2").AddComponent<TCControler>();
            return car;
        }
    }
}
