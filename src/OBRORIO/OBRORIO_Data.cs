/*
 * Stores typed values in one JSON object under string keys and reads them back, turning Unity
 * vectors, quaternions, scalars and arrays into nested JSON fields. The setters that take a name
 * write a field of the wrapped JSONObject held in Data. Every getter that takes a name first asks
 * CheckData whether the key exists, then either converts the field back or logs an exception and
 * throws ArgumentOutOfRangeException. Arrays share one layout: elements under the keys "0", "1", …
 * plus a "BitArrayLnegth" field holding the element count, which each array getter uses to size
 * its result. A value must be read with the getter that matches its setter's layout, since the
 * field names differ between shapes.
 */
using UnityEngine;

using System.Text;

namespace OBRORIO
{
    /// <summary>
    /// A wrapper whose whole state is the Data reference; every accessor below reads or writes that
    /// single JSON tree.
    /// </summary>
    public class OBRORIO_Data
    {
        /// <summary>
        /// The JSON tree every accessor works on; the default constructor makes it an empty object,
        /// but the other constructor and SetData may set it to anything, including null.
        /// </summary>
        JSONObject Data;

        /// <summary>
        /// Starts from an empty JSON object so the Set methods, which skip their write when Data
        /// fails its truth test, store values right away.
        /// </summary>
        public OBRORIO_Data() { Data = new JSONObject(JSONObject.Type.OBJECT); }
        /// <summary>
        /// Keeps the given reference as is; if it is null, Lenght returns -1, DataByeSize measures
        /// empty text and CheckIsNull returns true.
        /// </summary>
        public OBRORIO_Data(JSONObject _data) { Data = _data; }
        /// <summary>
        /// Runs the default constructor first so Data exists before SetData nests _data's JSON
        /// under _name; without that chain Data.SetField would be called on null.
        /// </summary>
        public OBRORIO_Data(string _name, OBRORIO_Data _data) : this() { SetData(_name, _data); }
        /// <summary>
        /// Delegates to GetData(_name) and casts its result to T, so a missing key is logged and
        /// thrown the same way.
        /// </summary>
        public T GetData<T>(string _name) where T : OBRORIO_Data { return (T)GetData(_name); }

        /// <summary>
        /// Field count of the wrapped JSON, with -1 set apart for a null Data so callers can tell
        /// "no tree" from an empty one (0).
        /// </summary>
        public int Lenght { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get => Data == null ? -1 : Data.count; }
        /// <summary>
        /// Size in bytes of the serialized JSON text under Encoding.Default; the text comes from
        /// Data.ToString() on every read, so the cost grows with the tree.
        /// </summary>
        public int DataByeSize { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get => Encoding.Default.GetByteCount(Data == null ? string.Empty : Data.ToString()); }
        /// <summary>
        /// Replaces the whole tree with the given object; later keyed reads look up fields in it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetData(JSONObject _data) { Data = _data; }
        /// <summary>
        /// Copies only the reference held by _data, so afterwards both wrappers hold the same
        /// JSONObject and a write through either is seen by the other.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetData(OBRORIO_Data _data) { Data = _data.Data; }
        /// <summary>
        /// Nests _data's JSON as one field of this tree; unlike the typed setters it does not test
        /// Data first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetData(string _Name, OBRORIO_Data _data) { Data.SetField(_Name, _data.Data); } //Data.Data를 _Name가 있는 _data.Data 값으로 합니다.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public JSONObject GetData() { return Data; } //주고받는 JSON 데이터를 반환합니다.
        /// <summary>
        /// Looks the key up through CheckData and wraps whatever GetField returns in a fresh
        /// wrapper; a missing key is logged with Debug.LogException and then thrown, so callers
        /// must catch it or check with CheckData first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public OBRORIO_Data GetData(string _name)   //해당하는 _name에 있는 JSON을 반환합니다.
        {
            var a = new OBRORIO_Data(); //임지적으로 저장할 핵심입니다.
            if (CheckData(_name)) { a.SetData(Data.GetField(_name)); } //매핑된 키값이 있으면 임지적 데이터로 
            else { Debug.LogException(new System.Exception(SteamConfig.OBRORIO_NOTFOUNDKEY + _name + SteamConfig.OBRORIO_NOTFOUNDKEY_2)); throw new System.ArgumentOutOfRangeException(SteamConfig.OBRORIO_NOTFOUNDKEY + _name + SteamConfig.OBRORIO_NOTFOUNDKEY_2); } //매핑된 키값이 없으면 오류를 반환합니다.
            return a; //받아온 데이터를 반환합니다.
        }
        /// <summary>
        /// Gate used by every getter that takes a name: true only when Data passes its truth test
        /// and has a field with exactly this key.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool CheckData(string _name) { return Data && Data.HasField(_name); } //해당 JsonData 키값이 있다.
        /// <summary>
        /// Reports true for a null tree or one with no fields, e.g. a freshly constructed wrapper
        /// (count 0) before any Set call; one stored field makes it false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool CheckIsNull() { if (Data == null) return true; //데이터가 비어있는지 체크
            if (Data.count <= 0) return true; //데이터가 비어있는지 체크2
            return false; } //비어있지 않다. 
        /// <summary>
        /// Writes the vector as an object with fields x, y and z; GetVector3(string) and Get3Flaot
        /// read this shape. When Data fails its truth test nothing is stored and no error is
        /// raised.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetVector3(string _name, Vector3 _data) //Vector3 3개의 float 값을 가진 데이터를 만듬니다.
        {
            var a = new JSONObject(); //Vector3를 저장하는 JSON
            a.SetField("x", _data.x); //x 추가
            a.SetField("y", _data.y); //y 추가
            a.SetField("z", _data.z); //z 추가
            // The object is built before Data is tested, so a failing Data simply discards it.
            if (Data) Data.SetField(_name, a); //기존에 만들어진 Data에 첨가합니다.
        }
        /// <summary>
        /// Stores elements under the keys "0" to "n-1" plus a count field, e.g. two vectors give
        /// fields "0", "1" and "BitArrayLnegth" = 2, three fields in all. GetVector3Array reads
        /// this layout back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetVector3(string _name, Vector3[] _data) //Vector3 3개의 float 값을 가진 데이터 배열을 만들어 줍니다.
        {
            var a = new JSONObject(); //배열을 저장할 JSONObject 변수
            for (int i = 0; i < _data.Length; i++) //입력되어진  배열의 개수 길이만큼
            {
                var b = new JSONObject(); //배열 하나를 만들 JSONObject변수
                b.SetField("x", _data[i].x); //x 추가
                b.SetField("y", _data[i].y); //y 추가
                b.SetField("z", _data[i].z); //z 추가
                a.SetField(i.ToString(), b); //배열 하나를 복사 저장
            }
            // The count key must be spelled the same in every array setter and getter, as the
            // getters size their result from it.
            a.SetField("BitArrayLnegth", _data.Length); //배열의 개수
            if (Data) Data.SetField(_name, a); //기존에 만들어진 Data에 첨가합니다.
        }
        /// <summary>
        /// Same x, y, z layout as the Vector3 overload, so either can be read back with GetVector3
        /// or Get3Flaot.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetVector3(string _name, float _x, float _y, float _z) //Vector3 3개의 float 값을 가진 데이터를 만듬니다.
        {
            var a = new JSONObject(); //Vector3를 저장하는 JSON
            a.SetField("x", _x); //x 추가
            a.SetField("y", _y); //y 추가
            a.SetField("z", _z); //z 추가
            if (Data) Data.SetField(_name, a); //기존에 만들어진 Data에 첨가합니다.
        }
        /// <summary>
        /// Uses pos_ and rot_ prefixed keys instead of x, y, z, so the two-ref Get_Vector3 reads
        /// this back, not GetVector3.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetVector3(string _name, Vector3 _pos, Vector3 _eulerAngles) //Vector3 값을 2개의 데이터를 저장합니다.
        {
            var a = new JSONObject();
            a.SetField("pos_x", _pos.x);
            a.SetField("pos_y", _pos.y);
            a.SetField("pos_z", _pos.z);
            a.SetField("rot_x", _eulerAngles.x);
            a.SetField("rot_y", _eulerAngles.y);
            a.SetField("rot_z", _eulerAngles.z);
            if (Data) Data.SetField(_name, a);
        }
        /// <summary>
        /// Adds scale_ keys to the pos_/rot_ layout; the three-ref Get_Vector3 reads all nine, and
        /// the two-ref overload can also read this object since it only looks at the pos_ and rot_
        /// fields.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetVector3(string _name, Vector3 _pos, Vector3 _eulerAngles, Vector3 _scale) //Vector3 값을 3개의 데이터를 저장합니다.
        {
            var a = new JSONObject();
            a.SetField("pos_x", _pos.x);
            a.SetField("pos_y", _pos.y);
            a.SetField("pos_z", _pos.z);
            a.SetField("rot_x", _eulerAngles.x);
            a.SetField("rot_y", _eulerAngles.y);
            a.SetField("rot_z", _eulerAngles.z);
            a.SetField("scale_x", _scale.x);
            a.SetField("scale_y", _scale.y);
            a.SetField("scale_z", _scale.z);
            if (Data) Data.SetField(_name, a);
        }

        /// <summary>
        /// Same steps and result as GetVector3(string): reads x, y and z of the named field into a
        /// Vector3.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Vector3 Get3Flaot(string _name) //3개의 flaot을 가진 Vector3값을 반환합니다.
        {
            JSONObject a;
            float x = 0, y = 0, z = 0;
            // When the key is absent the else branch logs an exception and then throws, so the
            // zero defaults above are never returned for a missing key.
            if (CheckData(_name)) //해당 키 값이 있으면
            {
                a = Data.GetField(_name);
                x = a.GetField("x").f;
                y = a.GetField("y").f;
                z = a.GetField("z").f;
            }
            else { Debug.LogException(new System.Exception(SteamConfig.OBRORIO_NOTFOUNDKEY + _name + SteamConfig.OBRORIO_NOTFOUNDKEY_2)); throw new System.ArgumentOutOfRangeException(SteamConfig.OBRORIO_NOTFOUNDKEY + _name + SteamConfig.OBRORIO_NOTFOUNDKEY_2); }
            return new Vector3(x, y, z);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Vector3 GetVector3(string _name) //3개의 flaot을 가진 Vector3값을 반환합니다.
        {
            JSONObject a;
            float x = 0, y = 0, z = 0;
            if (CheckData(_name)) //해당 키 값이 있으면
            {
                a = Data.GetField(_name);
                x = a.GetField("x").f;
                y = a.GetField("y").f;
                z = a.GetField("z").f;
            }
            else { Debug.LogException(new System.Exception(SteamConfig.OBRORIO_NOTFOUNDKEY + _name + SteamConfig.OBRORIO_NOTFOUNDKEY_2)); throw new System.ArgumentOutOfRangeException(SteamConfig.OBRORIO_NOTFOUNDKEY + _name + SteamConfig.OBRORIO_NOTFOUNDKEY_2); }
            return new Vector3(x, y, z);
        }
        /// <summary>
        /// Rebuilds the array written by SetVector3(string, Vector3[]). A stored count of 0 or less
        /// returns null, so saving an empty array reads back as null rather than an empty array.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Vector3[] GetVector3Array(string _name) //내가가져올 이름을 넣으면 배열로 Vector3를 반환합니다.
        {
            Vector3[] Return = null; //반환할 배열 임니다.
            JSONObject jo = default, _arrayData = default;
            if (CheckData(_name))
            {
                jo = Data.GetField(_name);

                //배열 개수가 지정되어있는지 체크합니다.
                if (jo.GetField("BitArrayLnegth").i <= 0) { return null; }


                // The count field itself is one of jo's fields, so n stored elements give jo.count
                // = n + 1; e.g. count 3 with 4 fields passes, while a count of 4 with 4 fields
                // throws here.
                if (jo.GetField("BitArrayLnegth").i >= jo.count) throw new System.ArgumentOutOfRangeException(_name); //저장된 항목 수보다 많으면 오류입니다.

                // Each element is then read by its index key; a vector is filled field by field
                // through Return[i], which works because array elements are variables, not copies.
                Return = new Vector3[jo.GetField("BitArrayLnegth").i]; //배열 개수만큼 생성해줍니다.
                _arrayData = new JSONObject();

                for (int i = 0; i < Return.Length; i++)
                {

                    //x값 도출
                    _arrayData = jo.GetField(i.ToString());
                    Return[i].x = _arrayData.GetField("x").f;
                    Return[i].y = _arrayData.GetField("y").f;
                    Return[i].z = _arrayData.GetField("z").f;
                }
            }
            else { Debug.LogException(new System.Exception(SteamConfig.OBRORIO_NOTFOUNDKEY + _name + SteamConfig.OBRORIO_NOTFOUNDKEY_2)); throw new System.ArgumentOutOfRangeException(SteamConfig.OBRORIO_NOTFOUNDKEY + _name + SteamConfig.OBRORIO_NOTFOUNDKEY_2); }
            return Return; //배열 된 데이터 Vector3를 반환합니다.
        }
        /// <summary>
        /// Writes straight into the caller's vectors through ref, reading the pos_ and rot_ keys
        /// stored by SetVector3(name, pos, eulerAngles); on a missing key it throws before touching
        /// either vector.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Get_Vector3(string _name, ref Vector3 _pos, ref Vector3 _eulerAngles) //첫번째 인자가 Vector3 두번째 인자가 Vector3를 반환해줍니다.
        {
            JSONObject _Data;
            if (CheckData(_name))
            {
                _Data = Data.GetField(_name);

                _pos.x = _Data.GetField("pos_x").f;
                _pos.y = _Data.GetField("pos_y").f;
                _pos.z = _Data.GetField("pos_z").f;

                _eulerAngles.x = _Data.GetField("rot_x").f;
                _eulerAngles.y = _Data.GetField("rot_y").f;
                _eulerAngles.z = _Data.GetField("rot_z").f;
            }
            else { Debug.LogException(new System.Exception(SteamConfig.OBRORIO_NOTFOUNDKEY + _name + SteamConfig.OBRORIO_NOTFOUNDKEY_2)); throw new System.ArgumentOutOfRangeException(SteamConfig.OBRORIO_NOTFOUNDKEY + _name + SteamConfig.OBRORIO_NOTFOUNDKEY_2); }
        }
        /// <summary>
        /// Three-vector form of the above; it also reads the scale_ keys, which only the SetVector3
        /// overload taking pos, eulerAngles and scale writes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Get_Vector3(string _name, ref Vector3 _pos, ref Vector3 _eulerAngles, ref Vector3 _scale) //첫번째 인자가 Vector3 두번째 인자가 Vector3 세번째인자가 Vector3를 반환해줍니다.
        {
            JSONObject _Data;
            if (CheckData(_name))
            {
                _Data = Data.GetField(_name);

                _pos.x = _Data.GetField("pos_x").f;
                _pos.y = _Data.GetField("pos_y").f;
                _pos.z = _Data.GetField("pos_z").f;

                _eulerAngles.x = _Data.GetField("rot_x").f;
                _eulerAngles.y = _Data.GetField("rot_y").f;
                _eulerAngles.z = _Data.GetField("rot_z").f;

                _scale.x = _Data.GetField("scale_x").f;
                _scale.y = _Data.GetField("scale_y").f;
                _scale.z = _Data.GetField("scale_z").f;
            }
            else { Debug.LogException(new System.Exception(SteamConfig.OBRORIO_NOTFOUNDKEY + _name + SteamConfig.OBRORIO_NOTFOUNDKEY_2)); throw new System.ArgumentOutOfRangeException(SteamConfig.OBRORIO_NOTFOUNDKEY + _name + SteamConfig.OBRORIO_NOTFOUNDKEY_2); }
        }
        /// <summary>
        /// Appends an unnamed three-element list of x, y, z to Data with Add instead of a keyed
        /// field, so it is read back by position through GetVector3(int), not by name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetVector3(Vector3 _data)
        {
            JSONObject a = default;
            if (Data)
            {
                a = new JSONObject();
                a.Add(_data.x);
                a.Add(_data.y);
                a.Add(_data.z);
                Data.Add(a);
            }
        }
        /// <summary>
        /// Reads a vector stored by SetVector3(Vector3) at position _index of Data, taking list
        /// items 0, 1 and 2 as x, y and z.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Vector3 GetVector3(int _index)
        {
            JSONObject a;
            float x = 0, y = 0, z = 0;
            // If the indexed entry fails its truth test the method returns Vector3.zero instead of
            // throwing, unlike the keyed getters.
            if (Data[_index])
            {
                a = Data[_index];
                x = a.list[0].f;
                y = a.list[1].f;
                z = a.list[2].f;
            }
            else { return Vector3.zero; }
            return new Vector3(x, y, z);
        }
        /// <summary>
        /// Stores a bare number field; read back with GetFloat.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetFloat(string _name, float _data)
        {
            if (Data) Data.SetField(_name, _data);
        }
        /// <summary>
        /// Returns the field's float view .f; a missing key logs and throws instead of returning 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public float GetFloat(string _name)
        {
            float a = 0;
            if (CheckData(_name)) a = Data.GetField(_name).f;
            else { Debug.LogException(new System.Exception(SteamConfig.OBRORIO_NOTFOUNDKEY + _name + SteamConfig.OBRORIO_NOTFOUNDKEY_2)); throw new System.ArgumentOutOfRangeException(SteamConfig.OBRORIO_NOTFOUNDKEY + _name + SteamConfig.OBRORIO_NOTFOUNDKEY_2); }
            return a;
        }

        /// <summary>
        /// Same layout as the other array setters, e.g. {1.5f, 2f} gives "0" = 1.5, "1" = 2 and
        /// "BitArrayLnegth" = 2.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetFloat(string _name, float[] _array)//flaot 배열을 저장해줍니다.
        {
            JSONObject a = default;
            if (Data)
            {
                a = new JSONObject();

                // Index keys come from i.ToString(), giving "0", "1", … which Get_FloatArray looks
                // up the same way.
                for (int i = 0; i < _array.Length; i++) //입력되어진  배열의 개수 길이만큼
                {
                    a.SetField(i.ToString(), _array[i]);
                }

                a.SetField("BitArrayLnegth", _array.Length); //배열의 개수
                Data.SetField(_name, a);
            }
        }
        /// <summary>
        /// Reverses SetFloat(string, float[]); a count of 0 or less gives null, and a count not
        /// below the number of fields throws, as in GetVector3Array.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public float[] Get_FloatArray(string _name) //가져올 배열을 이름으로 가져옵니다
        {
            JSONObject jo = default; //임시로 저장할 배열
            float[] Return = default; //반환할 배열
            if (CheckData(_name)) //배열 명이 있으면
            {
                jo = Data.GetField(_name);

                //약속된 배열 개수 체크
                if (jo.GetField("BitArrayLnegth").i <= 0) return null;

                if (jo.GetField("BitArrayLnegth").i >= jo.count) throw new System.ArgumentOutOfRangeException(_name); //저장된 항목 수보다 많으면 오류입니다.

                Return = new float[jo.GetField("BitArrayLnegth").i]; //약속된 배열 개수만큼 생성합니다.

                for (int i = 0; i < Return.Length; i++)
                {
                    //배열 개수만큼 반복합니다.
                    Return[i] = jo.GetField(i.ToString()).f;
                }
            }
            else { Debug.LogException(new System.Exception(SteamConfig.OBRORIO_NOTFOUNDKEY + _name + SteamConfig.OBRORIO_NOTFOUNDKEY_2)); throw new System.ArgumentOutOfRangeException(SteamConfig.OBRORIO_NOTFOUNDKEY + _name + SteamConfig.OBRORIO_NOTFOUNDKEY_2); }
            return Return; //배열 데이터를 반환해줍니다.
        }
        /// <summary>
        /// Stores an int field; GetInt reads it back through the integer view.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetInt(string _name, int _value)
        {
            if (Data) Data.SetField(_name, _value);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int GetInt(string _name)
        {
            int a = 0;
            // Reads the integer view .i and casts it to int, the same conversion Get_IntArray
            // applies to each element.
            if (CheckData(_name)) a = (int)Data.GetField(_name).i;
            else { Debug.LogException(new System.Exception(SteamConfig.OBRORIO_NOTFOUNDKEY + _name + SteamConfig.OBRORIO_NOTFOUNDKEY_2)); throw new System.ArgumentOutOfRangeException(SteamConfig.OBRORIO_NOTFOUNDKEY + _name + SteamConfig.OBRORIO_NOTFOUNDKEY_2); }
            return a;
        }
        /// <summary>
        /// Int array in the shared keyed layout, read back by Get_IntArray.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetInt(string _name, int[] _array)//int 배열을 저장해줍니다.
        {
            JSONObject a = default;
            if (Data)
            {
                a = new JSONObject();

                for (int i = 0; i < _array.Length; i++) //입력되어진  배열의 개수 길이만큼
                {
                    a.SetField(i.ToString(), _array[i]);
                }

                a.SetField("BitArrayLnegth", _array.Length); //배열의 개수
                Data.SetField(_name, a);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int[] Get_IntArray(string _name) //가져올 배열을 이름으로 가져옵니다
        {
            JSONObject jo = default; //임시로 저장할 배열
            int[] Return = default; //반환할 배열
            if (CheckData(_name)) //배열 명이 있으면
            {
                jo = Data.GetField(_name);
                // A null field at this key yields null, the same result as a stored count of 0 or
                // less below.
                if (jo == null) { return null; } //만약 이 배열명에 값이 없다면

                //약속된 배열 개수 체크
                if (jo.GetField("BitArrayLnegth").i <= 0) //약속된 개수가 0이면
                {
                    return null;
                }
                if (jo.GetField("BitArrayLnegth").i >= jo.count) throw new System.ArgumentOutOfRangeException(_name); //저장된 항목 수보다 많으면 오류입니다.
                Return = new int[jo.GetField("BitArrayLnegth").i]; //약속된 배열 개수만큼 생성합니다.

                for (int i = 0; i < Return.Length; i++)
                {
                    //배열 개수만큼 반복합니다.
                    Return[i] = (int)jo.GetField(i.ToString()).i;
                }
            }
            else { Debug.LogException(new System.Exception(SteamConfig.OBRORIO_NOTFOUNDKEY + _name + SteamConfig.OBRORIO_NOTFOUNDKEY_2)); throw new System.ArgumentOutOfRangeException(SteamConfig.OBRORIO_NOTFOUNDKEY + _name + SteamConfig.OBRORIO_NOTFOUNDKEY_2); }
            return Return; //배열 데이터를 반환해줍니다.
        }
        /// <summary>
        /// Stores a boolean field read back with GetBool.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetBool(string _name, bool _value)
        {
            if (Data) Data.SetField(_name, _value);
        }
        /// <summary>
        /// Returns the field's boolean view .b; as with the other keyed getters, a missing key logs
        /// and throws rather than returning a default.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool GetBool(string _name, bool _bool = true)
        {
            if (CheckData(_name))
                return Data.GetField(_name).b; //불린값으로 변경
            else { Debug.LogException(new System.Exception(SteamConfig.OBRORIO_NOTFOUNDKEY + _name + SteamConfig.OBRORIO_NOTFOUNDKEY_2)); throw new System.ArgumentOutOfRangeException(SteamConfig.OBRORIO_NOTFOUNDKEY + _name + SteamConfig.OBRORIO_NOTFOUNDKEY_2); }
        }
        /// <summary>
        /// Bool array in the shared keyed layout; Get_BoolArray reads it back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetBool(string _name, bool[] _array)//bool 배열을 저장해줍니다.
        {
            JSONObject a = default;
            if (Data)
            {
                a = new JSONObject();

                for (int i = 0; i < _array.Length; i++) //입력되어진  배열의 개수 길이만큼
                {
                    a.SetField(i.ToString(), _array[i]);
                }
                a.SetField("BitArrayLnegth", _array.Length); //배열의 개수
                Data.SetField(_name, a);
            }
        }
        /// <summary>
        /// Reverses SetBool(string, bool[]): null for a null field or a count of 0 or less, a throw
        /// when the count is not below the field count, otherwise one .b read per index key.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool[] Get_BoolArray(string _name) //가져올 배열을 이름으로 가져옵니다
        {
            JSONObject jo = default; //임시로 저장할 배열
            bool[] Return = default; //반환할 배열
            if (CheckData(_name)) //배열 명이 있으면
            {
                jo = Data.GetField(_name);
                if (jo == null) return null; //만약 이 배열명에 값이 없다면

                //약속된 배열 개수 체크
                if (jo.GetField("BitArrayLnegth").i <= 0) //약속된 개수가 0이면
                {
                    return null;
                }

                if (jo.GetField("BitArrayLnegth").i >= jo.count) throw new System.ArgumentOutOfRangeException(_name); //저장된 항목 수보다 많으면 오류입니다.

                Return = new bool[jo.GetField("BitArrayLnegth").i]; //약속된 배열 개수만큼 생성합니다.

                for (int i = 0; i < Return.Length; i++)
                {
                    //배열 개수만큼 반복합니다.
                    Return[i] = jo.GetField(i.ToString()).b;
                }
            }
            else { Debug.LogException(new System.Exception(SteamConfig.OBRORIO_NOTFOUNDKEY + _name + SteamConfig.OBRORIO_NOTFOUNDKEY_2)); throw new System.ArgumentOutOfRangeException(SteamConfig.OBRORIO_NOTFOUNDKEY + _name + SteamConfig.OBRORIO_NOTFOUNDKEY_2); }
            return Return; //배열 데이터를 반환해줍니다.
        }
        /// <summary>
        /// Stores a string field; GetString returns it through .str.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetString(string _name, string _value)
        {
            if (Data) Data.SetField(_name, _value);
        }
        /// <summary>
        /// Returns the field's string view .str after the CheckData gate; missing keys are logged
        /// and thrown.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetString(string _name, bool _string = false)
        {
            if (CheckData(_name))
                return Data.GetField(_name).str; //문자열로 반환
            else { Debug.LogException(new System.Exception(SteamConfig.OBRORIO_NOTFOUNDKEY + _name + SteamConfig.OBRORIO_NOTFOUNDKEY_2)); throw new System.ArgumentOutOfRangeException(SteamConfig.OBRORIO_NOTFOUNDKEY + _name + SteamConfig.OBRORIO_NOTFOUNDKEY_2); }
        }
        /// <summary>
        /// String array in the shared keyed layout; Get_StringArray reads it back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetString(string _name, string[] _array)//string 배열을 저장해줍니다.
        {
            JSONObject a = default;
            if (Data)
            {
                a = new JSONObject();

                for (int i = 0; i < _array.Length; i++) //입력되어진  배열의 개수 길이만큼
                {
                    a.SetField(i.ToString(), _array[i]);
                }
                a.SetField("BitArrayLnegth", _array.Length); //배열의 개수
                Data.SetField(_name, a); //배열데이터를 덮습니다. 
            }
        }
        /// <summary>
        /// Reverses SetString(string, string[]) with the same null and count rules as the other
        /// array getters, filling each slot from .str.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string[] Get_StringArray(string _name) //가져올 배열을 이름으로 가져옵니다
        {
            JSONObject jo = default; //임시로 저장할 배열
            string[] Return = default; //반환할 배열
            if (CheckData(_name)) //배열 명이 있으면
            {
                jo = Data.GetField(_name);
                if (jo == null) return null; //만약 이 배열명에 값이 없다면

                //약속된 배열 개수 체크
                if (jo.GetField("BitArrayLnegth").i <= 0) //약속된 개수가 0이면
                {
                    return null;
                }

                if (jo.GetField("BitArrayLnegth").i >= jo.count) throw new System.ArgumentOutOfRangeException(_name); //저장된 항목 수보다 많으면 오류입니다.

                Return = new string[jo.GetField("BitArrayLnegth").i]; //약속된 배열 개수만큼 생성합니다.

                for (int i = 0; i < Return.Length; i++)
                {
                    //배열 개수만큼 반복합니다.
                    Return[i] = jo.GetField(i.ToString()).str;
                }
            }
            else { Debug.LogException(new System.Exception(SteamConfig.OBRORIO_NOTFOUNDKEY + _name + SteamConfig.OBRORIO_NOTFOUNDKEY_2)); throw new System.ArgumentOutOfRangeException(SteamConfig.OBRORIO_NOTFOUNDKEY + _name + SteamConfig.OBRORIO_NOTFOUNDKEY_2); }
            return Return; //배열 데이터를 반환해줍니다.
        }
        /// <summary>
        /// Unlike the Vector3 setters this checks Data before building anything, returning at once
        /// when it fails the truth test. It stores the four raw components x, y, z and w, not Euler
        /// angles.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetQuaternion(string _name, Quaternion _data)
        {
            if (!Data) return;
            var a = new JSONObject();
            a.SetField("x", _data.x);
            a.SetField("y", _data.y);
            a.SetField("z", _data.z);
            a.SetField("w", _data.w);

            Data.SetField(_name, a);
        }
        /// <summary>
        /// Quaternion array in the shared keyed layout with four fields per element;
        /// Get_QuaternionArray reads it back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetQuaternion(string _name, Quaternion[] _data) //Quaternion 4개의 float 값을 가진 데이터 배열을 만들어 줍니다.
        {
            if (!Data) return;
            var a = new JSONObject(); //배열을 저장할 JSONObject 변수
            for (int i = 0; i < _data.Length; i++) //입력되어진  배열의 개수 길이만큼
            {
                var b = new JSONObject(); //배열 하나를 만들 JSONObject변수
                b.SetField("x", _data[i].x); //x 추가
                b.SetField("y", _data[i].y); //y 추가
                b.SetField("z", _data[i].z); //z 추가
                b.SetField("w", _data[i].w); //w 추가
                a.SetField(i.ToString(), b); //배열 하나를 복사 저장
            }
            a.SetField("BitArrayLnegth", _data.Length); //배열의 개수
            Data.SetField(_name, a); //기존에 만들어진 Data에 첨가합니다.

        }
        /// <summary>
        /// Rebuilds a Quaternion from the x, y, z and w fields written by SetQuaternion(string,
        /// Quaternion), passing them unchanged to the constructor.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Quaternion Get_Quaternion(string _name)
        {
            JSONObject a;
            float x = 0, y = 0, z = 0, w = 0;
            if (CheckData(_name)) //해당 키 값이 있으면
            {
                a = Data.GetField(_name);
                x = a.GetField("x").f;
                y = a.GetField("y").f;
                z = a.GetField("z").f;
                w = a.GetField("w").f;
            }
            else { Debug.LogException(new System.Exception(SteamConfig.OBRORIO_NOTFOUNDKEY + _name + SteamConfig.OBRORIO_NOTFOUNDKEY_2)); throw new System.ArgumentOutOfRangeException(SteamConfig.OBRORIO_NOTFOUNDKEY + _name + SteamConfig.OBRORIO_NOTFOUNDKEY_2); }
            return new Quaternion(x,y,z,w);
        }
        /// <summary>
        /// Same steps as GetVector3Array with a fourth component w per element; null for a count of
        /// 0 or less.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Quaternion[] Get_QuaternionArray(string _name) //_name 배열의 Quaternion 배열을 반환해줍니다.
        {
            Quaternion[] Return = null; //반환할 배열 임니다.
            JSONObject jo = default, _arrayData = default;
            if (CheckData(_name))
            {
                jo = Data.GetField(_name);

                //배열 개수가 지정되어있는지 체크합니다.
                if (jo.GetField("BitArrayLnegth").i <= 0) { return null; }

                // E.g. two stored quaternions give three fields, so count 2 passes; the check
                // fails only when the count reaches the field total.
                if (jo.GetField("BitArrayLnegth").i >= jo.count) throw new System.ArgumentOutOfRangeException(_name); //저장된 항목 수보다 많으면 오류입니다.

                Return = new Quaternion[jo.GetField("BitArrayLnegth").i]; //배열 개수만큼 생성해줍니다.
                _arrayData = new JSONObject();

                for (int i = 0; i < Return.Length; i++)
                {

                    //x값 도출
                    _arrayData = jo.GetField(i.ToString());
                    Return[i].x = _arrayData.GetField("x").f;
                    Return[i].y = _arrayData.GetField("y").f;
                    Return[i].z = _arrayData.GetField("z").f;
                    Return[i].w = _arrayData.GetField("w").f;
                }
            }
            else { Debug.LogException(new System.Exception(SteamConfig.OBRORIO_NOTFOUNDKEY + _name + SteamConfig.OBRORIO_NOTFOUNDKEY_2)); throw new System.ArgumentOutOfRangeException(SteamConfig.OBRORIO_NOTFOUNDKEY + _name + SteamConfig.OBRORIO_NOTFOUNDKEY_2); }
            return Return; //배열 된 데이터 Quaternion을 반환합니다.
        }
        /// <summary>
        /// Stores any JSONObject as a field, so nested structures built elsewhere can be placed
        /// under a name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Set_JS(string _name, JSONObject _data)
        {
            if (Data) Data.SetField(_name, _data);
        }
        /// <summary>
        /// Returns what GetField gives for the key without wrapping it, where GetData(string) wraps
        /// the same field in an OBRORIO_Data.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public JSONObject Get_JS(string _name)
        {
            if (CheckData(_name))
                return Data.GetField(_name);
            else { Debug.LogException(new System.Exception(SteamConfig.OBRORIO_NOTFOUNDKEY + _name + SteamConfig.OBRORIO_NOTFOUNDKEY_2)); throw new System.ArgumentOutOfRangeException(SteamConfig.OBRORIO_NOTFOUNDKEY + _name + SteamConfig.OBRORIO_NOTFOUNDKEY_2); }
        }
    }
}
