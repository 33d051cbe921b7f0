/*
 * Permission checks kept as a bit set. GetTypeData turns a positive id into a one-bit mask.
 * JurisdictionManage keeps one shared array of longs, each long holding 64 permissions. Init fills
 * the array and IsJurisdiction reads it, so Init must run first or every check returns false.
 */
using UnityEngine;

namespace DALMEVIA.Jurisdiction
{
    public class TypeData
    {
        private TypeData()
        {
        }

        public static TypeData GetTypeData(int id)
        {
            if (id <= 0)
            {
                return null;
            }

            TypeData type = new TypeData();

            type.id = id;

            // Bit position is (id-1) mod 64, and IsJurisdiction chooses the word. Example: id 70
            // gives 1L<<5 = 32, and id 64 gives the sign bit.
            type.value = 1L << ((id - 1) % 64);

            return type;
        }

        public int id;

        public long value;
    }

    public class JurisdictionManage
    {
        private static JurisdictionManage jm;

        public static JurisdictionManage instans
        {
            get
            {
                if (jm == null)
                {
                    jm = new JurisdictionManage();
                }

                return jm;
            }
        }

        private long[] value;

        public void Init(long[] value)
        {
            // A null or empty array is still stored, and later checks then return false.
            if (value == null || value.Length <= 0)
            {
                Debug.Log("权限数据不存在，建议读取本地记录");
            }

            this.value = value;
        }

        public long[] GetValue()
        {
            return value;
        }

        public bool IsJurisdiction(TypeData ID)
        {
            if (ID == null)
            {
                Debug.Log("权限关键字错误");
                return false;
            }
            if (ID.id <= 0)
            {
                Debug.Log("权限数据异常");
                return false;
            }
            if (value == null || value.Length <= 0)
            {
                Debug.Log("权限数据不存在，建议读取本地记录");
                return false; 
            }
            // Zero-based bit index, held in word a/64. Example: id 70 gives a=69, so it needs two
            // words and reads value[1].
            int a = ID.id - 1;
            if (a < value.Length*64)
            {
                long b = value[a/64];
                if ((b & ID.value) == 0)
                {
                    //无此权限
                    return false; 
                }
                else
                {
                    //有此权限
                    return true;
                }
            }
            else
            {
                // Ids beyond the stored words count as not granted.
                return false;
            }
        }


    }
}
