// Stand-in for Unity's exception types (UnityEngine.MissingReferenceException ...).
using System;

namespace UnityEngine
{
    public class UnityException : Exception { public UnityException() { } public UnityException(string message) : base(message) { } }
    public class MissingReferenceException : Exception { public MissingReferenceException() { } public MissingReferenceException(string message) : base(message) { } }
    public class MissingComponentException : Exception { public MissingComponentException() { } public MissingComponentException(string message) : base(message) { } }
    public class UnassignedReferenceException : Exception { public UnassignedReferenceException() { } public UnassignedReferenceException(string message) : base(message) { } }
}
