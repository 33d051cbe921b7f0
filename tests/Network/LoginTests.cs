// The teacher and a student over loopback TCP: the role is picked by OBRORIO_StartIEM, the
// student's login is matched to the roster by its MAC address, and messages go both ways by
// protocol name, "Call" with a reply and "Let" without.
using Assets.NetService;
using OBRORIO;
using OBRORIO.NetWork;
using Xunit;
using static Tests.Network.ClassroomRig;

namespace Tests.Network
{
    [Collection("Unity")]
    public class LoginTests
    {
        [Fact]
        public void StudentLogsInAndIsMatchedToTheRosterByMac()
        {
            ClassroomRig.LogIn();
            OBRORIO_ClientInfo seen = OBRORIO_Server.ServerInfo.FindClient_Mac(ClassroomRig.StudentMac);
            Assert.True(seen.IsOnLine);
            Assert.Equal("127.0.0.1", seen.IP);
            Assert.Equal(1, OBRORIO_Server.ServerInfo.OnLineCount);
            Assert.Equal(2, OBRORIO_Client.ClientInfo.ID);
            NetSDKManager.destroyNetworkThread();
        }

        [Fact]
        public void CallGetsTheOtherSidesReplyAndLetArrivesWithout()
        {
            ClassroomRig.LogIn();
            OBRORIO_Action answer = (OBRORIO_Data got, ref OBRORIO_Data reply) =>
            {
                if (got.CheckData("Question")) reply.SetString("Answer", got.GetString("Question") + "!");
            };
            OBRORIO_Data fromStudent = null, letAtTeacher = null;
            OBRORIO_Action atTeacher = (OBRORIO_Data got, ref OBRORIO_Data reply) => { letAtTeacher = got; };
            OBRORIO_CSBase.OnReceiveData += answer;
            try
            {
                var ask = new OBRORIO_Data();
                ask.SetString("Question", "ready");
                OBRORIO_Server.SendToClients(ask, reply => fromStudent = reply);
                Assert.True(RunUntil(() => fromStudent != null));
                Assert.Equal("ready!", fromStudent.GetString("Answer"));
                Assert.Equal("Student 2", fromStudent.GetString(OBRORIO_Protocol.NW_Name));

                OBRORIO_CSBase.OnReceiveData -= answer;
                OBRORIO_CSBase.OnReceiveData += atTeacher;
                var note = new OBRORIO_Data();
                note.SetString("Note", "done");
                OBRORIO_Client.SendToServer(note);
                Assert.True(RunUntil(() => letAtTeacher != null));
                Assert.Equal("done", letAtTeacher.GetString("Note"));
                Assert.Equal(2, letAtTeacher.GetInt(OBRORIO_Protocol.NW_ID));

                // A student's Call gets the teacher's reply.
                OBRORIO_Data fromTeacher = null;
                OBRORIO_CSBase.OnReceiveData -= atTeacher;
                OBRORIO_CSBase.OnReceiveData += answer;
                OBRORIO_Client.SendToServer(ask, reply => fromTeacher = reply);
                Assert.True(RunUntil(() => fromTeacher != null));
                Assert.Equal("ready!", fromTeacher.GetString("Answer"));
            }
            finally
            {
                OBRORIO_CSBase.OnReceiveData -= answer;
                OBRORIO_CSBase.OnReceiveData -= atTeacher;
                NetSDKManager.destroyNetworkThread();
            }
        }
    }
}
