/*
 * Keeps one XML settings file in memory behind a shared instance that is created on first access.
 * OBRORIO_XMLStart makes sure the folder exists, then either loads the file or creates and saves a
 * fresh one. OBRORIO_SetData then sets or adds direct children of the root by element name, and
 * OBRORIO_XMLEnd writes the whole document back to the same file name.
 */
using UnityEngine;
using System.IO;
using System.Xml;



namespace DalsaLia
{
    /// <summary>
    /// Singleton wrapper around one XML settings file. Call OBRORIO_XMLStart before any other
    /// member, because xmlDoc and xmlRoot stay null until then.
    /// </summary>
    public class OBRORIO_XML
    {

        /// <summary>
        /// Created on the first read of Ins, and no code here assigns it again.
        /// </summary>
        static OBRORIO_XML Instance;
        public static OBRORIO_XML Ins
        {
            get
            {
                if (Instance == null)
                {
                    Instance = new OBRORIO_XML();
                }
                return Instance;
            }
        }

        string FileName;

        XmlDocument xmlDoc;
        XmlElement xmlRoot;
        /// <summary>
        /// Creates the _path folder when it is missing, but checks for the file at _name alone, so
        /// _name must already hold the full path; Load and Save use that same _name.
        /// </summary>
        bool fileExist (object _path, object _name)
        {
            if (!Directory.Exists(_path as string ))
            {
                Directory.CreateDirectory(_path as string );
            }

            return File.Exists(_name as string);
        }
        /// <summary>
        /// Loads an existing file, or writes a new one holding only a UTF-8 declaration and an
        /// empty ROOT element. Later edits stay in memory until OBRORIO_XMLEnd.
        /// </summary>
        public void OBRORIO_XMLStart(string _path, string _name)
        {
            // Stored so that OBRORIO_XMLEnd saves to the same file that was loaded or created
            // here.
            FileName = _name;

            if (fileExist(_path,_name))
            {
                xmlDoc = new XmlDocument();
                xmlDoc.Load(_name);
                xmlRoot = xmlDoc.DocumentElement;
            }
            else
            {
                xmlDoc = new XmlDocument();
                XmlDeclaration _dec = xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", "");
                xmlDoc.AppendChild(_dec);
                xmlRoot = xmlDoc.CreateElement("ROOT");
                xmlDoc.AppendChild(xmlRoot);
                xmlDoc.Save(_name);
                Debug.Log("直接加载!");
            }
        }
        public void OBRORIO_XMLEnd()
        {
            xmlDoc.Save(FileName);
        }

        public void OBRORIO_SetData(string _name, string _value, string _parent = "Root")
        {
            XmlNodeList _node;
            XmlElement _element;
            // Only the default parent is handled, so any other _parent value leaves the document
            // unchanged.
            if(_parent == "Root")
            {
                _node = xmlRoot.ChildNodes;
                if (FindNode(ref _node, _name, _value))
                {
                    return;
                }
                _element = xmlDoc.CreateElement(_name);
                _element.InnerText = _value;
                xmlRoot.AppendChild(_element);
            }
        }

        /// <summary>
        /// Scans the children in order and rewrites only the first one whose name matches. For
        /// example, with &lt;A&gt;1&lt;/A&gt;&lt;B&gt;2&lt;/B&gt;, setting B to 5 changes the
        /// second element and returns true, while a name that is absent returns false so the caller
        /// appends a new element.
        /// </summary>
        bool FindNode (ref XmlNodeList _node, string _name,string _value)
        {
            int i = 0;
            while(true)
            {
                if (i >= _node.Count)
                    break;
                if( _node[i].Name == _name)
                {
                    _node[i].InnerText = _value;
                    return true;
                }
                else
                {
                    i++;
                }
            }

            return false;
        }

    }
}
