// Stand-in for Unity's old multiplayer layer (UnityEngine.Networking's NetworkBehaviour,
// NetworkWriter, NetworkReader): no session exists, so a behaviour is neither server nor client
// and nothing is ever serialized.
namespace UnityEngine.Networking
{
    public class NetworkBehaviour : MonoBehaviour
    {
        public virtual bool OnSerialize(NetworkWriter writer, bool initialState) => false;
        public virtual void OnDeserialize(NetworkReader reader, bool initialState) { }
    }
    public class NetworkWriter { }
    public class NetworkReader { }
}
