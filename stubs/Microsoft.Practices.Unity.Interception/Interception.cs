// Stand-in for Unity's interception contracts (Microsoft.Practices.Unity.InterceptionExtension),
// which no registry here serves: only the types LandeVio.UI.Interception uses (call handlers,
// handler attributes, method invocation/return, matching rules). There is no interception engine;
// the container itself is the served Unity 3.0.1304.1.
using System;
using System.Reflection;
using Microsoft.Practices.Unity;

namespace Microsoft.Practices.Unity.InterceptionExtension
{
	/// <summary>The arguments of an intercepted call, by position.</summary>
	public interface IParameterCollection
	{
		object this[int index] { get; }
	}

	/// <summary>One intercepted call: the method, the object it is called on and its arguments.</summary>
	public interface IMethodInvocation
	{
		MethodBase MethodBase { get; }
		object Target { get; }
		IParameterCollection Arguments { get; }
	}

	/// <summary>Outcome of an intercepted call; Exception is null when the call succeeded.</summary>
	public interface IMethodReturn
	{
		Exception Exception { get; }
	}

	/// <summary>Calls the next handler in the pipeline (or the target itself at its end).</summary>
	public delegate IMethodReturn InvokeHandlerDelegate(IMethodInvocation input, GetNextHandlerDelegate getNext);

	/// <summary>Returns the next step of the handler pipeline.</summary>
	public delegate InvokeHandlerDelegate GetNextHandlerDelegate();

	/// <summary>A step of the interception pipeline.</summary>
	public interface ICallHandler
	{
		IMethodReturn Invoke(IMethodInvocation input, GetNextHandlerDelegate getNext);
	}

	/// <summary>Marks a type or member for interception with the handler this attribute creates.</summary>
	public abstract class HandlerAttribute : Attribute
	{
		public abstract ICallHandler CreateHandler(IUnityContainer container);
	}

	/// <summary>Decides whether a member is intercepted.</summary>
	public interface IMatchingRule
	{
		bool Matches(MethodBase member);
	}
}
