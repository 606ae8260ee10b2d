/*
 * iOS IPerformer whose four methods all throw InvalidOperationException, so callers get an
 * exception rather than a result.
 */
using System;

namespace Pokkt {
	public class IOSPerformer : IPerformer {
		/// <summary>
		/// The constructor does nothing, so creating the object does not throw.
		/// </summary>
		public IOSPerformer ()
		{
		}

		public void NotifyNative(string operation, string param)
		{
			throw new InvalidOperationException ("Method not implemented!");
		}
		public bool IsVideoAvailable()
		{
			throw new InvalidOperationException ("Method not implemented!");
		}
		
		public float GetVideoVC()
		{
			throw new InvalidOperationException ("Method not implemented!");
		}
		
		public string GetPokktSDKVersion()
		{
			throw new InvalidOperationException ("Method not implemented!");
		}
	}
}
