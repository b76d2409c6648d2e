// Stands in for the game engine: game objects, their components and the assets they point to.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {
		string sName;

		public virtual string name {
			get { return sName; }
			set { sName = value; }
		}

		/// <summary>
		/// The first component of that type on an active object of the scene, or null.
		/// </summary>
		public static Object FindObjectOfType(Type type){
			foreach(GameObject go in Engine.objects){
				if(!go.activeSelf){
					continue;
				}
				foreach(Component c in go.components){
					if(type.IsInstanceOfType(c)){
						return c;
					}
				}
			}
			return null;
		}
	}

	public class GameObject : Object {
		public readonly List<Component> components = new List<Component>();
		public readonly Transform transform;
		public bool activeSelf = true;

		public GameObject(string name){
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new(){
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component {
			foreach(Component c in components){
				if(c is T){
					return (T)c;
				}
			}
			return null;
		}

		public void SetActive(bool value){
			activeSelf = value;
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
		public Camera camera { get { return gameObject.GetComponent<Camera>(); } }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {

		public static void print(object message){
			Console.WriteLine(message);
		}

		public void Invoke(string methodName, float time){
			Engine.invokes.Add(new Engine.Call { behaviour = this, methodName = methodName, fDue = Time.time + time });
		}

		public void CancelInvoke(string methodName){
			Engine.invokes.RemoveAll(i => i.behaviour == this && i.methodName == methodName);
		}
	}

	/// <summary>
	/// A child keeps its place relative to its parent: its position is the parent's plus its own
	/// offset. Rotation is the object's own and is not passed on.
	/// </summary>
	public class Transform : Component {
		public Transform parent;
		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public void Rotate(float xAngle, float yAngle, float zAngle){
			rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		}
	}

	public enum ForceMode {
		Impulse,
		VelocityChange,
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public float mass = 1;
		bool bIsKinematic;

		/// <summary>
		/// A kinematic body keeps still: going kinematic drops its velocity and spin.
		/// </summary>
		public bool isKinematic {
			get { return bIsKinematic; }
			set {
				bIsKinematic = value;
				if(value){
					velocity = new Vector3();
					angularVelocity = new Vector3();
				}
			}
		}

		public void AddForce(Vector3 force, ForceMode mode){
			if(bIsKinematic){
				return;
			}
			velocity = velocity + (mode == ForceMode.Impulse ? force * (1 / mass) : force);
		}
	}

	/// <summary>
	/// A box of the given size centred on its transform.
	/// </summary>
	public class Collider : Component {
		public Vector3 size = new Vector3(1, 1, 1);
		public bool isTrigger;
		public float bounciness;
	}

	public class Collision {
		public Collider collider;
		public Vector3 relativeVelocity;
	}

	public class Camera : Behaviour {
		public float fieldOfView = 60;
	}

	public class AudioClip : Object {
		public float length;
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float pan;
		public float volume = 1;
		bool bPlaying;
		float fStartTime;

		public bool isPlaying {
			get { return bPlaying && Time.time < fStartTime + clip.length; }
		}

		public void Play(){
			if(!enabled || !gameObject.activeSelf || clip == null){
				return;
			}
			Console.WriteLine("audio: " + clip.name);
			bPlaying = true;
			fStartTime = Time.time;
		}

		public void Stop(){
			bPlaying = false;
		}
	}

	public class LineRenderer : Component {
		public readonly Vector3[] positions = new Vector3[2];

		public void SetPosition(int index, Vector3 position){
			positions[index] = position;
		}
	}

	public class Sprite : Object {
	}

	public class SpriteRenderer : Component {
		public Sprite sprite;
	}

	public class Texture2D : Object {
	}
}
