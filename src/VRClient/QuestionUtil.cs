/*
 * Keeps a question bank in memory, keyed by the hash codes of set and question titles. The bank is
 * loaded from a JSON file under the streaming assets folder on first read, and the whole bank is
 * written back after each successful change. The class also runs the quiz exchange over
 * CommonMsgUtil: the teacher broadcasts a question, and each student queues incoming questions and
 * passes them one at a time to QuestionManager, sends its answer back to the teacher, then moves
 * to the next. A stop message from the teacher empties the queue. Init must run to register the
 * message listeners, and ReadOldQuestionSetList must run before any edit method, because those
 * read QuestionSets without a null check.
 */
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using UnityEngine;

namespace VRClient
{

    //由于存储Dictionary时经常出现Null之类的问题，这里用HashCode作为题库的key，用来通过string获取dictionary key

    #region 题库相关
    /// <summary>
    /// 题目Item
    /// </summary>
    public class QuestionItem
    {
        /// <summary>
        /// Sent to the student and returned in the answer result as the dictionary key.
        /// </summary>
        public long Quid;
        public string Title;
        public string OptionA;
        public string OptionB;
        public string OptionC;
        public string OptionD;
        public int RightOption;

        public QuestionItem()
        {
        }
    }
    /// <summary>
    /// 题目集合
    /// </summary>
    public class QuestionSet
    {
        public string Title;
        /// <summary>
        /// Keyed by Title.GetHashCode() of each question, so a question is looked up by its title
        /// alone.
        /// </summary>
        public Dictionary<int,QuestionItem> QuestionItems;

        public QuestionSet()
        {
        }
    }

    /// <summary>
    /// 题库
    /// </summary>
    public class QuestionSetList
    {
        /// <summary>
        /// Keyed by the set title's hash code; this dictionary, not the wrapping object, is what is
        /// saved and loaded as the bank file.
        /// </summary>
        public Dictionary<int,QuestionSet> QuestionSets;
    }
    #endregion

    public static class QuestionUtil
    {
        #region 题库相关
        public const string QUESTION_FILE_NAME = "XXQuestion";
        /// <summary>
        /// Read on every load and save, so assigning it changes where later file access goes; it
        /// holds only the folder, and the file name is added separately.
        /// </summary>
        public static string QuestionFilePath;

        static QuestionSetList mQuestionSetList;

        /// <summary>
        /// Questions that arrive on the student side while another is showing wait here in arrival
        /// order.
        /// </summary>
        static Queue<QuestionItem> ReceivedQuestionList;
        /// <summary>
        /// True while a question is on screen; it decides whether a new question is shown at once
        /// or only queued.
        /// </summary>
        static bool isAnswing;

        static QuestionUtil()
        {
            // This is the folder that loading and saving use; the bank file name is added to it.
            QuestionFilePath = Application.streamingAssetsPath;
            mQuestionSetList = new QuestionSetList();
            ReceivedQuestionList = new Queue<QuestionItem>();
            isAnswing = false;
        }
        /// <summary>
        /// Each handler is cached in one delegate field, so repeated registration passes the same
        /// delegate instance; the handlers take object, which these fields accept, and cast back to
        /// string inside.
        /// </summary>
        static System.Action<string, int> MsgRequestAnswerListener_T2S_Delegate;
        static System.Action<string, int> MsgStopAnswerListener_T2S_Delegate;
        static System.Action<string, int> MsgAnswerResultListener_S2T_Delegate;
        static System.Action<long, int> SendAnswerResultRequest_Delegate;

        /// <summary>
        /// 初始化，注册题库抢答相关的自定义消息监听
        /// </summary>
        public static void Init()
        {
            // Running Init twice makes CommonMsgUtil log an already-registered error for each
            // type, but the same cached delegate is stored again, so handling does not change.
            if (MsgAnswerResultListener_S2T_Delegate == null) MsgAnswerResultListener_S2T_Delegate = MsgAnswerResultListener_S2T;
            CommonMsgUtil.RegisterCommonMsgListener(CommonMsgType.QuestionAnswerResult_S2T, MsgAnswerResultListener_S2T_Delegate); //学生将发老师题库抢答结果
            if (MsgStopAnswerListener_T2S_Delegate == null) MsgStopAnswerListener_T2S_Delegate = MsgStopAnswerListener_T2S;
            CommonMsgUtil.RegisterCommonMsgListener(CommonMsgType.QuestionStopAnswer_T2S, MsgStopAnswerListener_T2S_Delegate); //老师将发学生题库结束抢答请求
            if (MsgRequestAnswerListener_T2S_Delegate == null) MsgRequestAnswerListener_T2S_Delegate = MsgRequestAnswerListener_T2S;
            CommonMsgUtil.RegisterCommonMsgListener(CommonMsgType.QuestionRequestAnswer_T2S, MsgRequestAnswerListener_T2S_Delegate); //老师将发学生题库抢答请求
        }

        /// <summary>
        /// 读取题库文件，加载为QuestionSet数据集列表；已加载过时直接返回
        /// </summary>
        public static QuestionSetList ReadOldQuestionSetList()
        {
            // After the first call QuestionSets is never null again, so the file is read at most
            // once and later edits exist only in memory until saved.
            if (mQuestionSetList.QuestionSets != null)
            {
                return mQuestionSetList;
            }
            // The existence check builds the full path from the folder, "/", QUESTION_FILE_NAME
            // and ".json"; without the file an empty bank is created, and nothing is written until
            // the first successful edit.
            if (File.Exists(QuestionFilePath + "/" + QUESTION_FILE_NAME + ".json"))
            {
                Debug.Log("开始读取这次的题库");
                mQuestionSetList.QuestionSets = VPlayerData.DataStorage.LoadFromFile<Dictionary<int,QuestionSet>>(VPlayerData.StorageMethod.JSON, QUESTION_FILE_NAME, QuestionFilePath);
            }
            else
            {
                mQuestionSetList.QuestionSets = new Dictionary<int, QuestionSet>();
            }
            return mQuestionSetList;
        }

        /// <summary>
        /// Writes the whole bank on every successful add, delete, rename or edit. A call that returns
        /// false writes nothing.
        /// </summary>
        private static void SaveQuestionSetListToFile()
        {
            Debug.Log("进行题库存储");
            VPlayerData.DataStorage.SaveToFile<Dictionary<int,QuestionSet>>(mQuestionSetList.QuestionSets, VPlayerData.StorageMethod.JSON, QUESTION_FILE_NAME, QuestionFilePath);
        }

        /// <summary>
        /// 删除题目集
        /// </summary>
        public static bool DeleteQuestionSet(string setTitle)
        {
            Debug.Log("删除题库集：" + setTitle);

            // The key is derived from the title exactly as AddQuestionSet derived it, so the same
            // title string finds the same set.
            int setHashCode=setTitle.GetHashCode();
            if (mQuestionSetList.QuestionSets.ContainsKey(setHashCode))
            {
                mQuestionSetList.QuestionSets.Remove(setHashCode);
                SaveQuestionSetListToFile();
                return true;
            }
            return false;
        }

        /// <summary>
        /// 删除题目
        /// </summary>
        public static bool DeleteQuestion(string setTitle, string questionTitle)
        {
            Debug.Log("删除题目" + questionTitle + "--------" + setTitle);
            int setHashCode = setTitle.GetHashCode();
            int questionHashCode = questionTitle.GetHashCode();
            // Both the set and the question must exist; if either is missing nothing changes, and
            // false is returned without saving.
            if (mQuestionSetList.QuestionSets.ContainsKey(setHashCode))
            {
                QuestionSet questionSet = mQuestionSetList.QuestionSets[setHashCode];
                if(questionSet.QuestionItems.ContainsKey(questionHashCode))
                {
                    questionSet.QuestionItems.Remove(questionHashCode);
                    SaveQuestionSetListToFile();
                    return true;
                }
            }
            return false;
        }

        public static bool AddQuestion(string setTitle, string questionTitle, string optionA, string optionB, string optionC, string optionD, int rightOption)
        {
            Debug.Log("增加题目。。。。。。");
            int setHashCode = setTitle.GetHashCode();
            int questionHashCode = questionTitle.GetHashCode();
            // Adds only into an existing set and only under a title not already used there; a new
            // set must first be created with AddQuestionSet.
            if (mQuestionSetList.QuestionSets.ContainsKey(setHashCode) && !mQuestionSetList.QuestionSets[setHashCode].QuestionItems.ContainsKey(questionHashCode))
            {
                mQuestionSetList.QuestionSets[setHashCode].QuestionItems[questionHashCode] = new QuestionItem { Title = questionTitle, OptionA = optionA, OptionB = optionB, OptionC = optionC, OptionD = optionD, RightOption = rightOption };
                SaveQuestionSetListToFile();
                return true;
            }
            return false;
        }

        public static bool AddQuestionSet(string setTitle)
        {
            Debug.Log("增加题库" + setTitle);
            int setHashCode=setTitle.GetHashCode();
            if(!mQuestionSetList.QuestionSets.ContainsKey(setHashCode))
            {
                // The new set starts with an empty, non-null QuestionItems, so AddQuestion can
                // index into it at once.
                mQuestionSetList.QuestionSets[setHashCode]=new QuestionSet { Title = setTitle, QuestionItems = new Dictionary<int, QuestionItem>() };
                SaveQuestionSetListToFile();
                return true;
            }
            return false;
        }

        public static bool ModifyQuestionSet(string oldSetTitle, string newSetTitle)
        {
            Debug.Log("修改题库集......");
            int oldSetHashCode=oldSetTitle.GetHashCode();
            int newSetHashCode=newSetTitle.GetHashCode();
            if (mQuestionSetList.QuestionSets.ContainsKey(oldSetHashCode))
            {
                // A rename fails when the new title's key is taken, and so does renaming a set to
                // its own title, because the new key then equals the old one.
                if (!mQuestionSetList.QuestionSets.ContainsKey(newSetHashCode))
                {
                    // The same QuestionSet object is moved to the new key. Its Title field is
                    // updated to the new title; its other contents are kept as they are.
                    QuestionSet tmpSet = mQuestionSetList.QuestionSets[oldSetHashCode];
                    tmpSet.Title = newSetTitle;
                    mQuestionSetList.QuestionSets.Remove(oldSetHashCode);
                    mQuestionSetList.QuestionSets[newSetHashCode] = tmpSet;
                    SaveQuestionSetListToFile();
                    return true;
                }
            }
            return false;
        }


        public static void ModifyQuestion(string setTitle, string oldQueTitle, string newTitle, string optionA, string optionB, string optionC, string optionD, int rightOption)
        {
            int setHashCode = setTitle.GetHashCode();
            // Remove returns true only when the old question existed, so a missing set or question
            // leaves the bank untouched and unsaved; the method returns nothing, so callers can't
            // tell which happened.
            if (mQuestionSetList.QuestionSets.ContainsKey(setHashCode) && mQuestionSetList.QuestionSets[setHashCode].QuestionItems.Remove(oldQueTitle.GetHashCode()))
            {
                // Stored under the new title's key, replacing any question that already had that
                // title; when the title is unchanged, the old entry was just removed, so the edit
                // lands under the same key.
                mQuestionSetList.QuestionSets[setHashCode].QuestionItems[newTitle.GetHashCode()] = new QuestionItem { Title = newTitle, OptionA = optionA, OptionB = optionB, OptionC = optionC, OptionD = optionD, RightOption = rightOption };
                SaveQuestionSetListToFile();
            }
        }
        #endregion
        #region 学生端题库抢答

        /// <summary>
        /// Dispatches by type code directly, without the CommonMsgUtil listener map; type codes
        /// other than the three quiz types are ignored.
        /// </summary>
        public static void ParseCommonMsg(CommonMsg msg, int senderId)
        {
            if (msg.type == (int)CommonMsgType.QuestionRequestAnswer_T2S)
            {
                MsgRequestAnswerListener_T2S(msg.content, senderId);
            }
            else if (msg.type == (int)CommonMsgType.QuestionAnswerResult_S2T)
            {
                MsgAnswerResultListener_S2T(msg.content, senderId);
            }
            else if (msg.type == (int)CommonMsgType.QuestionStopAnswer_T2S)
            {
                MsgStopAnswerListener_T2S(msg.content, senderId);
            }
        }

        /// <summary>
        /// 该方法由老师调用，被其用于发送消息给所有学生，告知答题环节开始，题目内容是从老师的题库中给出的。
        /// </summary>
        /// <param name="questionItem">要发送的题目</param>
        public static void SendQuestionRequest(QuestionItem questionItem)
        {
            string contentJson;
            Debug.Log("向学生发送答题。。。。。。\n" + questionItem.Title);
            contentJson = JsonConvert.SerializeObject(questionItem); //Json序列化请求内容，参数是捡取到的QuestionItem对象
            // Broadcast to all clients and not to the teacher; the whole QuestionItem, RightOption
            // included, travels as the JSON content.
            CommonMsgUtil.SendCommonMsg(CommonMsgType.QuestionRequestAnswer_T2S, contentJson, true, false);
        }

        /// <summary>
        /// 该方法由学生方调用，被其用来监听老师通过通讯模块发送的题库抢答请求。
        /// 老师方调用公共消息管理方法CommonMsgUtil.SendCommonMsg()发送自定义消息，
        /// 其中CommonMsgType.QuestionRequestAnswer_T2S这个消息类型的订阅方就是该方法。
        /// 该方法收到消息后将题目加入队列，注册答题结果回调；当前没有在答题时，取出队首题目并调用QuestionManager的ShowQuestion方法显示。
        /// </summary>
        /// <param name="msg">老师端发送过来的题目数据</param>
        /// <param name="senderId">发送方ID</param>
        private static void MsgRequestAnswerListener_T2S(object msg, int senderId)
        {
            QuestionItem questionItem; //用于存储老师端传递来的题目内容

            questionItem = JsonConvert.DeserializeObject<QuestionItem>((string)msg); //解析来自老师端的数据viaJson，并加载到QuestionItem对象的questionItem中。

            ReceivedQuestionList.Enqueue(questionItem); //将当前收到的老师方的题目Enqueue到ReceivedQuestionList队列中
            // Hands QuestionManager the cached SendAnswerResultRequest delegate on every received
            // question; the delegate field is filled the first time through.
            QuestionManager.Instance.RegisterListener(SendAnswerResultRequest_Delegate ?? (SendAnswerResultRequest_Delegate = SendAnswerResultRequest)); //答题完成后回传答案
            // For example, with Q1 then Q2 arriving: Q1 finds isAnswing false and goes to
            // ShowQuestion at once, and Q2 finds it true and waits. Answering Q1 dequeues and
            // shows Q2, and answering Q2 finds the queue empty and clears isAnswing.
            if (!isAnswing) //当前没有在答题时，立即显示队首的题目
            {
                isAnswing = true;
                // isAnswing is false only after a stop or the last answer has emptied the queue,
                // so the item dequeued here is the one just enqueued.
                QuestionItem item = ReceivedQuestionList.Dequeue(); //队列的FIFO特性
                QuestionManager.Instance.ShowQuestion(item.Quid, item.Title, item.OptionA, item.OptionB, item.OptionC, item.OptionD, item.RightOption);
            }
            Debug.Log("正在抢答，答题方向：" + questionItem.Title);
        }

        /// <summary>
        /// 该方法由老师调用，被其用于发送消息给所有学生，告知答题环节结束。
        /// </summary>
        private static void SendStopAnswerRequest()
        {
            // The content is empty because the stop handler reads none of it.
            CommonMsgUtil.SendCommonMsg(CommonMsgType.QuestionStopAnswer_T2S, string.Empty, true, false);
        }

        /// <summary>
        /// 该方法由学生方调用，被其用来监听老师通过通讯模块发送的题库结束抢答请求。
        /// 老师方调用公共消息管理方法CommonMsgUtil.SendCommonMsg()发送自定义消息，
        /// 其中CommonMsgType.QuestionStopAnswer_T2S这个消息类型的订阅方就是该方法。
        /// 该方法收到消息后将isAnswing置为false，清空待答题目队列，并调用QuestionManager的ShowTimeOver()方法让UI显示“时间到”的题目界面。
        /// </summary>
        /// <param name="content">消息内容</param>
        /// <param name="senderId">发送方ID</param>
        private static void MsgStopAnswerListener_T2S(object content, int senderId)
        {
            // Resetting isAnswing and clearing the queue makes the next question request go to
            // ShowQuestion immediately instead of waiting behind stale ones.
            isAnswing = false;
            if (ReceivedQuestionList.Count > 0)
            {
                ReceivedQuestionList.Clear();
            }
            QuestionManager.Instance.ShowTimeOver();
        }

        /// <summary>
        /// 该方法由学生端调用，被其用于答完题目后发送消息给老师，告知答案；队列中还有题目时继续显示下一题
        /// </summary>
        /// <param name="quid">题目ID</param>
        /// <param name="answer">所选答案</param>
        public static void SendAnswerResultRequest(long quid, int answer)
        {
            Dictionary<long, int> result;
            string resultJson;

            result = new Dictionary<long, int>();
            // One entry maps the question id to the chosen option; for quid 5 and answer 2,
            // Json.NET writes {"5":2}, since dictionary keys become JSON strings.
            result[quid] = answer;
            resultJson = JsonConvert.SerializeObject(result);
            CommonMsgUtil.SendCommonMsg(CommonMsgType.QuestionAnswerResult_S2T, resultJson, false, true);
            // The next queued question is shown before isAnswing can go false, so each answer
            // moves the queue on by exactly one question.
            if (ReceivedQuestionList.Count > 0)
            {
                QuestionItem item = ReceivedQuestionList.Dequeue();
                QuestionManager.Instance.ShowQuestion(item.Quid, item.Title, item.OptionA, item.OptionB, item.OptionC, item.OptionD, item.RightOption);
            }
            else
            {
                isAnswing = false;
            }
        }

        /// <summary>
        /// 该方法由老师方调用，被其用来监听学生通过通讯模块发送的题库抢答结果。
        /// 学生方调用公共消息管理方法CommonMsgUtil.SendCommonMsg()发送自定义消息，
        /// 其中CommonMsgType.QuestionAnswerResult_S2T这个消息类型的订阅方就是该方法，
        /// 学生方传递题目ID与答案的Json字符串，此处使用JsonConvert解析后逐条输出日志。
        /// </summary>
        /// <param name="msg">学生端发送过来的答题结果</param>
        /// <param name="senderId">发送方ID</param>
        private static void MsgAnswerResultListener_S2T(object msg, int senderId)
        {
            Dictionary<long, int> result; //存储答题结果的词典对象
            // Json.NET turns the string keys back into long, so {"5":2} yields one pair with key 5
            // and value 2.
            result = JsonConvert.DeserializeObject<Dictionary<long, int>>((string)msg);
            foreach (KeyValuePair<long, int> pair in result)
            {
                Debug.Log("接收到学生答案，答案ID：" + pair.Key + "是的答案：" + pair.Value);
            }
            Debug.Log("接收到学生答案结束。");
        }

        #endregion
    }
}
