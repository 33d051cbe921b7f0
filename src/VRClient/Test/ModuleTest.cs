/*
 * Editor context-menu actions for trying out the question and login calls: the teacher side loads
 * the question set list into a field, adds, sends or deletes a sample set "a", and the student
 * side logs in through the network proxy singleton. SendQuestion reads the stored list, so
 * GetQuestionList must run first.
 */
using UnityEngine;
using VPlayerData;
using VNetwork;
using VRClient;

namespace VRClient.Test
{
    public class ModuleTest : MonoBehaviour
    {
        public QuestionSetList questionsetList;
        [ContextMenu("teacher:读取问题列表,必须先调用这个")]
        private void GetQuestionList()
        {
            questionsetList = QuestionUtil.ReadOldQuestionSetList();
        }

        [ContextMenu("teacher:新增问题与题集")]
        private void AddQuestionSetAndQuestion()
        {
            QuestionUtil.AddQuestionSet("a");
            QuestionUtil.AddQuestion("a", "问题2", null, "错误答案", null, "正确答案", 1);
        }

        [ContextMenu("teacher:发送问题")]
        private void SendQuestion()
        {
            // Fails on null if the list was never loaded.
            foreach (var item in questionsetList.QuestionSets.Values)
            {
                foreach (var item1 in item.QuestionItems)
                {
                    QuestionUtil.SendQuestionRequest(item1.Value);
                    // Returning inside both loops sends only the first question of the first set
                    // enumerated.
                    return;
                }
            }
        }

        /// <summary>
        /// 删除问题与题集
        /// </summary>
        [ContextMenu("teacher:删除问题与题集")]
        private void DeleteQuestionAndSet()
        {
            // Removes question "1" from set "a" before the set itself is deleted.
            QuestionUtil.DeleteQuestion("a", "1");
            QuestionUtil.DeleteQuestionSet("a");
        }

        /// <summary>
        /// 强制登录
        /// </summary>
        [ContextMenu("student:登录")]
        private void Login()
        {
            VRClientNetProxy.Instance.Login();
        }
    }
}
