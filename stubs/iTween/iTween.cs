// Plain stand-in of the iTween tweening library for this project: MoveTo, ScaleTo and ValueTo run
// for real over Time as a component on the target, and call onupdate and oncomplete through
// SendMessage.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {

	public enum EaseType { linear, easeInQuad }

	private enum Kind { Move, Scale, Value }

	private Kind kind;
	private Vector3 from, to;
	private float duration, elapsed;
	private bool isInt;
	private EaseType easeType;
	private string onupdate, oncomplete;

	public static void MoveTo(GameObject target, Hashtable args) {
		Launch(target, args, Kind.Move, target.transform.position, EndOf(args["position"], true));
	}

	public static void ScaleTo(GameObject target, Hashtable args) {
		Launch(target, args, Kind.Scale, target.transform.localScale, EndOf(args["scale"], false));
	}

	public static void ValueTo(GameObject target, Hashtable args) {
		iTween tween = Launch(target, args, Kind.Value, new Vector3(System.Convert.ToSingle(args["from"]), 0f, 0f), new Vector3(System.Convert.ToSingle(args["to"]), 0f, 0f));
		tween.isInt = args["from"] is int && args["to"] is int;
	}

	public static void Stop(GameObject target) {
		foreach (iTween tween in target.GetComponents<iTween>()) {
			tween.enabled = false;
			Destroy(tween);
		}
	}

	private static Vector3 EndOf(object value, bool isPosition) {
		Transform t = value as Transform;
		if (t != null) {
			return isPosition ? t.position : t.localScale;
		}
		return (Vector3)value;
	}

	private static iTween Launch(GameObject target, Hashtable args, Kind kind, Vector3 from, Vector3 to) {
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.from = from;
		tween.to = to;
		tween.duration = args.ContainsKey("time") ? System.Convert.ToSingle(args["time"]) : 1f;
		// Without an easetype the tween runs linear in this stub, whereas iTween's own default
		// ease is easeOutExpo.
		tween.easeType = args.ContainsKey("easetype") ? (EaseType)args["easetype"] : EaseType.linear;
		tween.onupdate = args["onupdate"] as string;
		tween.oncomplete = args["oncomplete"] as string;
		return tween;
	}

	private void Update() {
		elapsed += Time.deltaTime;
		float t = duration > 0f ? System.Math.Min(elapsed / duration, 1f) : 1f;
		float eased = easeType == EaseType.easeInQuad ? t * t : t;
		Vector3 now = from + (to - from) * eased;
		if (kind == Kind.Move) {
			transform.position = now;
		}
		else if (kind == Kind.Scale) {
			transform.localScale = now;
		}
		else if (onupdate != null) {
			if (isInt) {
				gameObject.SendMessage(onupdate, (int)System.Math.Round(now.x), SendMessageOptions.DontRequireReceiver);
			}
			else {
				gameObject.SendMessage(onupdate, now.x, SendMessageOptions.DontRequireReceiver);
			}
		}
		if (t >= 1f) {
			enabled = false;
			Destroy(this);
			if (oncomplete != null) {
				gameObject.SendMessage(oncomplete, null, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
