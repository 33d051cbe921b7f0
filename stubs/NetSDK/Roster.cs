// Stand-in for the classroom network SDK's roster (XMLInterface, Data.DataManager,
// Assets.NetService.StudentBean), which no registry serves. The class, its students, the machines (MAC
// address -> student number) and the saved feature permissions are read from a plain XML file,
// NetSDK/ClassRoster.xml in the program's folder (shipped in stubs/NetSDK/), or the file that the
// environment variable OBRORIO_ROSTER names; XMLInterface.path moves it too.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

public class XMLInterface
{
    static XMLInterface instance;
    /// <summary>The roster file; set before the first ins() to read another one.</summary>
    public static string path = Environment.GetEnvironmentVariable("OBRORIO_ROSTER")
        ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "NetSDK", "ClassRoster.xml");

    internal readonly XmlDocument doc = new XmlDocument();

    public string Teacher => Root.GetAttribute("Teacher");
    public string Grade => Root.GetAttribute("Grade");
    public string ClassNumber => Root.GetAttribute("ClassNumber");
    public string Course => Root.GetAttribute("Course");

    XmlElement Root => doc.DocumentElement;

    XMLInterface() { doc.Load(path); }

    /// <summary>The roster of <see cref="path"/>; null when that file is missing.</summary>
    public static XMLInterface ins()
    {
        if (instance == null && File.Exists(path)) instance = new XMLInterface();
        return instance;
    }

    /// <summary>Forgets the loaded roster, so the next ins() reads the file again.</summary>
    public static void Reload() { instance = null; Data.DataManager.Reload(); }

    public string SServerIP() { return Root.GetAttribute("ServerIP"); }

    /// <summary>The permission words stored under the key; none when nothing is stored.</summary>
    public string[] GetJurisdiction(int key)
    {
        XmlElement e = FindJurisdiction(key);
        if (e == null || e.InnerText.Trim().Length == 0) return new string[0];
        return e.InnerText.Trim().Split(',');
    }

    /// <summary>Stores the permission words under the key and writes the roster file.</summary>
    public void SetJurisdiction(string[] words, int key)
    {
        XmlElement e = FindJurisdiction(key);
        if (e == null)
        {
            e = doc.CreateElement("Jurisdiction");
            e.SetAttribute("Key", key.ToString());
            Root.AppendChild(e);
        }
        e.InnerText = string.Join(",", words);
        doc.Save(path);
    }

    XmlElement FindJurisdiction(int key)
    {
        foreach (XmlElement e in Root.GetElementsByTagName("Jurisdiction"))
            if (e.GetAttribute("Key") == key.ToString()) return e;
        return null;
    }

    internal IEnumerable<XmlElement> Elements(string name)
    {
        foreach (XmlElement e in Root.GetElementsByTagName(name)) yield return e;
    }
}

namespace Assets.NetService
{
    public class StudentBean
    {
        readonly int studentNo;
        readonly string studentName, gradeName, className;

        public StudentBean(int studentNo, string studentName, string gradeName, string className)
        {
            this.studentNo = studentNo;
            this.studentName = studentName;
            this.gradeName = gradeName;
            this.className = className;
        }

        public int getStudentNo() { return studentNo; }
        public string getStudentName() { return studentName; }
        public string getGradeName() { return gradeName; }
        public string getClassName() { return className; }
    }
}

namespace Data
{
    using Assets.NetService;

    /// <summary>A classroom machine: its MAC address and the number of the student seated there.</summary>
    public class StudentMacBean
    {
        readonly string mac;
        readonly int studentEndNo;

        public StudentMacBean(string mac, int studentEndNo)
        {
            this.mac = mac;
            this.studentEndNo = studentEndNo;
        }

        public string getMac() { return mac; }
        public int getStudentEndNo() { return studentEndNo; }
    }

    public class DataManager
    {
        static DataManager instance;
        Dictionary<int, StudentBean> students;
        Dictionary<int, StudentMacBean> machines;

        public static DataManager getInstance()
        {
            if (instance == null) instance = new DataManager();
            return instance;
        }

        internal static void Reload() { instance = null; }

        DataManager()
        {
            XMLInterface xml = XMLInterface.ins();
            if (xml == null) return;
            students = new Dictionary<int, StudentBean>();
            int k = 1;
            foreach (XmlElement e in xml.Elements("Student"))
                students.Add(k++, new StudentBean(int.Parse(e.GetAttribute("No")), e.GetAttribute("Name"),
                    e.GetAttribute("Grade"), e.GetAttribute("Class")));
            k = 1;
            foreach (XmlElement e in xml.Elements("Machine"))
            {
                if (machines == null) machines = new Dictionary<int, StudentMacBean>();
                machines.Add(k++, new StudentMacBean(e.GetAttribute("Mac"), int.Parse(e.GetAttribute("StudentEndNo"))));
            }
        }

        /// <summary>The students, keyed 1..n in roster order; null without a roster.</summary>
        public Dictionary<int, StudentBean> GetStudentMap() { return students; }

        /// <summary>The machines, keyed 1..n in roster order; null when the roster names none.</summary>
        public Dictionary<int, StudentMacBean> GetStudentMacInfo() { return machines; }

        /// <summary>The student seated at the machine with this MAC address, or null.</summary>
        public StudentBean FindByMac(string mac)
        {
            if (machines == null || students == null) return null;
            foreach (StudentMacBean m in machines.Values)
            {
                if (!string.Equals(m.getMac(), mac, StringComparison.OrdinalIgnoreCase)) continue;
                foreach (StudentBean s in students.Values)
                    if (s.getStudentNo() == m.getStudentEndNo()) return s;
            }
            return null;
        }
    }
}
