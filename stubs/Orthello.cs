// Replacement for the Orthello 2D framework classes the scripts call (OTObject, OTSprite,
// OTTextSprite, OTTween, OTEasing, OTSound, OT): sprites hold their state without drawing, clicks
// reach onInput, and tweens really animate frame by frame.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class OTObject : MonoBehaviour {
	public delegate void ObjectDelegate(OTObject owner);

	public ObjectDelegate onInput;
	public bool registerInput = true;
	public Vector2 size = new Vector2(100, 100);
	public Vector2 scale = Vector2.one;
	public float rotation;
	public int depth;

	public Vector2 position {
		get => transform.position;
		set => transform.position = value;
	}

	public bool isActive => gameObject.activeInHierarchy;

	public void Activate() { gameObject.SetActive(true); }
	public void Deactivate() { gameObject.SetActive(false); }

	/// <summary>A point given relative to this object, in world coordinates.</summary>
	public Vector2 toWorld(Vector2 local) => new Vector2(position.x + local.x, position.y + local.y);

	/// <summary>Delivers the click of this frame when it went down on this object.</summary>
	void Update() {
		if (Input.GetMouseButtonDown(0) && Input.clickTarget == gameObject && registerInput && onInput != null) onInput(this);
	}
}

public class OTSprite : OTObject {
	public Texture image;
	public float alpha = 1;
	public Color tintColor = new Color(1, 1, 1, 1);

	/// <summary>Turns the sprite so that it faces the point.</summary>
	public void RotateTowards(Vector2 point) {
		rotation = (float)(Math.Atan2(point.y - position.y, point.x - position.x) * 180 / Math.PI);
	}
}

public class OTTextSprite : OTSprite {
	public string text = "";
}

public class OTEase {
	internal readonly Func<float, float> ease;
	internal OTEase(Func<float, float> ease) { this.ease = ease; }
}

public static class OTEasing {
	public static readonly OTEase Linear = new OTEase(t => t);
	public static readonly OTEase QuartInOut = new OTEase(t => t < 0.5f ? 8 * t * t * t * t : 1 - 8 * (float)Math.Pow(1 - t, 4));
	public static readonly OTEase SineOut = new OTEase(t => (float)Math.Sin(t * Math.PI / 2));
}

public class OTTween {
	public delegate void TweenDelegate(OTTween tween);

	public TweenDelegate onTweenFinish;

	static readonly List<OTTween> running = new List<OTTween>();

	readonly Component owner;
	readonly float duration;
	readonly OTEase easing;
	readonly int startFrame;
	readonly List<(MemberInfo member, object from, object to, OTEase easing)> members = new List<(MemberInfo, object, object, OTEase)>();
	float elapsed;
	bool pingPong;

	static OTTween() { Engine.update += UpdateAll; }

	public OTTween(Component owner, float duration, OTEase easing) {
		this.owner = owner;
		this.duration = duration;
		this.easing = easing;
		startFrame = Engine.frameCount;
		running.Add(this);
	}

	public OTTween Tween(string var, object toValue) => Tween(var, null, toValue, easing);
	public OTTween Tween(string var, object fromValue, object toValue) => Tween(var, fromValue, toValue, easing);

	/// <summary>Moves the owner's member from the given value (or its current one) to the target.</summary>
	public OTTween Tween(string var, object fromValue, object toValue, OTEase easing) {
		MemberInfo member = (MemberInfo)owner.GetType().GetProperty(var) ?? owner.GetType().GetField(var);
		if (member == null) {
			Debug.LogError("OTTween: " + owner.GetType().Name + " has no member '" + var + "'");
			return this;
		}
		members.Add((member, fromValue ?? Get(member), toValue, easing));
		return this;
	}

	/// <summary>Goes to the target and back within the duration.</summary>
	public OTTween PingPong() {
		pingPong = true;
		return this;
	}

	static void UpdateAll() {
		foreach (OTTween tween in running.ToArray()) {
			if (tween.startFrame >= Engine.frameCount) continue;
			if (!tween.owner) {
				running.Remove(tween);
				continue;
			}
			tween.elapsed += Time.deltaTime;
			bool finished = tween.elapsed >= tween.duration - 1e-5f;
			float t = finished ? 1 : tween.elapsed / tween.duration;
			if (tween.pingPong) t = t < 0.5f ? 2 * t : 2 - 2 * t;
			foreach (var m in tween.members) tween.Set(m.member, Lerp(m.from, m.to, m.easing.ease(t)));
			if (!finished) continue;
			running.Remove(tween);
			try {
				tween.onTweenFinish?.Invoke(tween);
			} catch (Exception e) {
				Debug.LogException(e);
			}
		}
	}

	object Get(MemberInfo member) => member is PropertyInfo p ? p.GetValue(owner) : ((FieldInfo)member).GetValue(owner);

	void Set(MemberInfo member, object value) {
		if (member is PropertyInfo p) p.SetValue(owner, value);
		else ((FieldInfo)member).SetValue(owner, value);
	}

	static object Lerp(object from, object to, float t) {
		if (to is Vector2 b) {
			var a = (Vector2)from;
			return new Vector2(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t);
		}
		float f = Convert.ToSingle(from), g = Convert.ToSingle(to);
		return f + (g - f) * t;
	}
}

public class OTSound {
	public OTSound(string name) { Debug.Log("OTSound: " + name); }
}

public static class OT {
	/// <summary>Makes a new active object of that name with a sprite.</summary>
	public static GameObject CreateObject(string name) {
		var created = new GameObject(name);
		created.AddComponent<OTSprite>();
		return created;
	}

	public static void DestroyObject(GameObject o) { UnityEngine.Object.Destroy(o); }
}
