/*
 * Fills the header of a record panel with teacher, class and lesson labels taken from the server
 * info held by the parent record's UI manager. Each referenced component is found lazily: a getter
 * checks its cached field, which may also be set in the Inspector, and if it is empty looks it up
 * through OBRORIO_Kit. The record is found with a parent search, and the other components through
 * child paths from OBRORIO_Path. Refresh reads these getters and needs the record and its server
 * info to be reachable.
 */
using OBRORIO.Attribute;
using UnityEngine;
using UnityEngine.UI;
namespace OBRORIO.UI
{
    public class OBRORIO_UIClassRegister : MonoBehaviour
    {
        [OBRORIO_GetSet("UIRecord")]
        [SerializeField] OBRORIO_UIRecord uiRecord;
        /// <summary>
        /// Unity's bool test on the field treats both an unset and a destroyed object as missing,
        /// so a destroyed record is looked up again; if the lookup finds nothing the getter returns
        /// null and every later read retries.
        /// </summary>
        public OBRORIO_UIRecord UIRecord
        {
            get
            {
                if (!uiRecord)
                {
                    uiRecord = OBRORIO_Kit.FindParent<OBRORIO_UIRecord>(gameObject);
                }
                return uiRecord;
            }
            set
            {
                uiRecord = value;
            }
        }
        [OBRORIO_GetSet("UIClassroomEffect")]
        [SerializeField] OBRORIO_UIClassroomEffect uiClassroomEffect;
        public OBRORIO_UIClassroomEffect UIClassroomEffect
        {
            get
            {
                if (!uiClassroomEffect)
                {
                    uiClassroomEffect = OBRORIO_Kit.FindChild<OBRORIO_UIClassroomEffect>(gameObject, OBRORIO_Path.UI_Record_ClassroomEffect);
                }
                return uiClassroomEffect;
            }
            set
            {
                uiClassroomEffect = value;
            }
        }
        [OBRORIO_GetSet("Teacher")]
        [SerializeField] Text teacher;
        /// <summary>
        /// Teacher, ClassName and LessonName follow the same lazy pattern, each resolving a Text
        /// under its own fixed child path the first time it is read.
        /// </summary>
        public Text Teacher
        {
            get
            {
                if (!teacher)
                {
                    teacher = OBRORIO_Kit.FindChild<Text>(gameObject, OBRORIO_Path.UI_Record_TeacherText);
                }
                return teacher;
            }
            set
            {
                teacher = value;
            }
        }
        [SerializeField]
        [OBRORIO_GetSet("ClassName")]
        Text className;
        public Text ClassName
        {
            get
            {
                if (!className)
                {
                    className = OBRORIO_Kit.FindChild<Text>(gameObject, OBRORIO_Path.UI_Record_ClassNameText);
                }
                return className;
            }
            set
            {
                className = value;
            }
        }
        [SerializeField]
        [OBRORIO_GetSet("LessonName")]
        Text lessonName;
        public Text LessonName
        {
            get
            {
                if (!lessonName)
                {
                    lessonName = OBRORIO_Kit.FindChild<Text>(gameObject, OBRORIO_Path.UI_Record_LessonNameText);
                }
                return lessonName;
            }
            set
            {
                lessonName = value;
            }
        }
        [OBRORIO_GetSet("StarCount")]
        [SerializeField] public int starCount;
        /// <summary>
        /// The setter only stores the value; the inequality check changes nothing observable, and
        /// nothing in this class reacts to a new count.
        /// </summary>
        public int StarCount
        {
            get
            {
                return starCount;
            }
            set
            {
                if (starCount != value)
                {
                    starCount = value;
                }
            }
        }
        /// <summary>
        /// Not serialized, so it is resolved through the child path on first read; the == null test
        /// uses Unity's equality, which also treats a destroyed component as null.
        /// </summary>
        private InputField customAppraise;
        public InputField CustomAppraise
        {
            get
            {
                if (customAppraise == null)
                {
                    customAppraise = OBRORIO_Kit.FindChild<InputField>(gameObject, OBRORIO_Path.UI_Record_CustomAppraiseText);
                }
                return customAppraise;
            }
        }
        private OBRORIO_UIAppraise uiAppraise;
        public OBRORIO_UIAppraise UIAppraise
        {
            get
            {
                if (uiAppraise == null)
                {
                    uiAppraise = OBRORIO_Kit.FindChild<OBRORIO_UIAppraise>(gameObject, OBRORIO_Path.UI_Record_AppraiseButton);
                }
                return uiAppraise;
            }
        }

        /// <summary>
        /// Activates the panel if it is inactive itself; activeSelf ignores parents, so an inactive
        /// parent still keeps it hidden. Each label is then written as a fixed prefix plus a
        /// ServerInfo value. If the record, its UI manager or ServerInfo is missing, a
        /// NullReferenceException is thrown and the remaining labels are not written.
        /// </summary>
        public void Refresh()
        {
            if (!gameObject.activeSelf)
            {
                gameObject.SetActive(true);
            }

            Teacher.text = "老师:" + UIRecord.UIManager.ServerInfo.TeacherName;
            // The class label joins GradeName and ClassName with nothing between them and then
            // appends a fixed suffix, so GradeName "3" and ClassName "2" give the prefix, then
            // "32", then the suffix.
            ClassName.text = "班级:" + UIRecord.UIManager.ServerInfo.GradeName + "" + this.UIRecord.UIManager.ServerInfo.ClassName + "班";
            LessonName.text = "课程:" + UIRecord.UIManager.ServerInfo.LessonName;
        }
    }
}
