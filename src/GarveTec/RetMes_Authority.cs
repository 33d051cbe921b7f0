/*
 * Serializable message holding a text msg, an integer code and a long data value.
 */
using System;
using UnityEngine;

namespace GarveTec
{
    [Serializable]
    public class RetMes_Authority
    {
        public string msg;
        public int code;
        public long data;

    }
}
