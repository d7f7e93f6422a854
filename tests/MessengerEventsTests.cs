/*
 * Checks the COM event glue in CommunicatorAPI without a running messenger: Source plays the
 * connection point that DMessengerEvents_EventProvider advises sinks on, and a reflection test
 * compares COM slots across the IMessenger interfaces.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using CommunicatorAPI;
using Xunit;

public class MessengerEventsTests
{
	/// <summary>The messenger object's side: one connection point that keeps the sinks advised on it and calls them.</summary>
	class Source : IConnectionPointContainer, IConnectionPoint
	{
		public readonly Dictionary<int, object> Sinks = new Dictionary<int, object>();
		int next;

		public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
		{
			Assert.Equal(typeof(DMessengerEvents).GUID, riid);
			ppCP = this;
		}

		public void Advise(object pUnkSink, out int pdwCookie)
		{
			// Cookies start at 1 and rise with each Advise, so every sink gets a distinct one for
			// Unadvise.
			pdwCookie = ++next;
			Sinks.Add(pdwCookie, pUnkSink);
		}

		public void Unadvise(int dwCookie)
		{
			Assert.True(Sinks.Remove(dwCookie));
		}

		public void Signin(int hr)
		{
			// Iterates a copy so a sink that unadvises during the call does not change the
			// dictionary being walked.
			foreach (object sink in new List<object>(Sinks.Values))
				((DMessengerEvents)sink).OnSignin(hr);
		}

		public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) { throw new NotImplementedException(); }
		public void GetConnectionInterface(out Guid pIID) { throw new NotImplementedException(); }
		public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC) { throw new NotImplementedException(); }
		public void EnumConnections(out IEnumConnections ppEnum) { throw new NotImplementedException(); }
	}

	[Fact]
	public void OnSignin_HandlerGetsTheCallUntilRemoved()
	{
		Source source = new Source();
		DMessengerEvents_Event messenger = new DMessengerEvents_EventProvider(source);
		List<int> got = new List<int>();
		DMessengerEvents_OnSigninEventHandler handler = hr => got.Add(hr);

		messenger.OnSignin += handler;
		source.Signin(-5);
		messenger.OnSignin -= handler;
		// After removal the call reaches no handler, and the empty Sinks shows the provider also
		// unadvised its sink.
		source.Signin(7);

		Assert.Equal(new[] { -5 }, got);
		Assert.Empty(source.Sinks);
	}

	[Fact]
	public void DerivedInterfaces_KeepTheBaseMethodsInTheBaseSlots()
	{
		Type[][] pairs = { new[] { typeof(IMessenger), typeof(IMessenger2) }, new[] { typeof(IMessenger2), typeof(IMessenger3) } };
		foreach (Type[] pair in pairs)
			foreach (MethodInfo method in pair[0].GetMethods())
			{
				// Each base method is looked up on the derived interface by name and parameter
				// types, and both must sit in the same COM slot so calls made through the base
				// layout reach the same method.
				MethodInfo redeclared = pair[1].GetMethod(method.Name, Array.ConvertAll(method.GetParameters(), p => p.ParameterType));
				Assert.True(Marshal.GetComSlotForMethodInfo(method) == Marshal.GetComSlotForMethodInfo(redeclared), pair[1].Name + "." + method.Name);
			}
	}
}
