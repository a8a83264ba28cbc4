// Stand-in for PostSharp (PostSharp.Aspects): the base of an aspect that handles a method's
// exception. Nothing weaves aspects into methods here, so an aspect runs only when called.
using System;

namespace PostSharp.Aspects
{
    public class MethodExecutionArgs
    {
        public Exception Exception { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
    public abstract class OnExceptionAspect : Attribute
    {
        public virtual void OnException(MethodExecutionArgs args) { }
    }
}
