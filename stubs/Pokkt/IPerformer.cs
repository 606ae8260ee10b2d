// Plain stand-in of the Pokkt video SDK's performer interface for this project: the members that
// IOSPerformer writes.
namespace Pokkt {
	public interface IPerformer {
		void NotifyNative(string operation, string param);
		bool IsVideoAvailable();
		float GetVideoVC();
		string GetPokktSDKVersion();
	}
}
