// Stand-in for the Unity engine, written for this project from what its scripts call; it is not
// Unity's code. Objects, components and the behaviours that the player loop sends messages to.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

public class Object {
	public string name;

	// Unity's Object converts to bool: true while it exists.
	public static implicit operator bool(Object o) { return (object)o != null; }
}

public class GameObject : Object {
	public string tag = "Untagged";
	public Transform transform;
	internal bool activeSelf = true;
	internal List<Component> components = new List<Component>();

	// A new object joins the loaded scene, as in Unity.
	public GameObject(string name) {
		this.name = name;
		transform = AddComponent<Transform>();
		PlayerLoop.objects.Add(this);
	}

	public bool activeInHierarchy {
		get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
	}

	public void SetActive(bool value) { activeSelf = value; }

	public T AddComponent<T>() where T : Component, new() {
		T component = new T();
		component.gameObject = this;
		components.Add(component);
		return component;
	}

	public Component GetComponent(Type type) {
		return components.Find(c => type.IsInstanceOfType(c));
	}

	public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
}

public class Component : Object {
	public GameObject gameObject;

	public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
}

public class Transform : Component {
	public Vector3 position;
	public Vector3 localEulerAngles;
	public Transform parent;

	public Transform FindChild(string name) {
		GameObject child = PlayerLoop.objects.Find(o => o.transform.parent == this && o.name == name);
		return child ? child.transform : null;
	}

	public void Rotate(float x, float y, float z) {
		Vector3 e = localEulerAngles;
		localEulerAngles = new Vector3((e.x + x) % 360f, (e.y + y) % 360f, (e.z + z) % 360f);
	}
}

public class MonoBehaviour : Component {
	internal bool hasStarted;

	public AudioSource audio { get { return GetComponent<AudioSource>(); } }
	public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

	// Calls the named method after the given time, in scaled time.
	public void Invoke(string methodName, float time) {
		PlayerLoop.invokes.Add(new PlayerLoop.Invocation { target = this, method = methodName, due = Time.now + time });
	}

	// Runs the routine up to its first yield now, and on from there in later frames.
	public void StartCoroutine(IEnumerator routine) {
		PlayerLoop.Resume(new PlayerLoop.Routine { body = routine });
	}
}

public class Rigidbody : Component {
	public Vector3 centerOfMass;
}

public class AudioClip : Object { }

public class Texture : Object { }

public class AudioSource : Component {
	public float pitch = 1f;
	public bool mute;

	// A sound is heard only while the listener's volume is up and this source is not muted.
	public void PlayOneShot(AudioClip clip, float volumeScale = 1f) {
		if (AudioListener.volume > 0 && !mute) PlayerLoop.heard.Add(clip.name);
	}
}

public class WheelCollider : Component {
	public float radius;
	public float motorTorque;
	public float brakeTorque;
	public float steerAngle;
	public float rpm { get; private set; }

	// Plain wheel physics: the motor torque speeds the wheel up, the brake torque slows it toward 0.
	internal void Step(float deltaTime) {
		rpm += motorTorque * 60f * deltaTime;
		float brake = brakeTorque * 60f * deltaTime;
		rpm = Math.Abs(rpm) <= brake ? 0f : rpm - Math.Sign(rpm) * brake;
	}
}

public class Collider : Component { }

public class Collision {
	public GameObject gameObject;
}

public class GUITexture : Component {
	// The element's rect on the screen, in pixels from the bottom left.
	public Rect pixelInset;

	public bool HitTest(Vector3 screenPosition) { return pixelInset.Contains(screenPosition); }
}

}
