// Small working replacement for the HOTween tween library, which no registry serves, written from
// the game's own calls (Init, To and the TweenParms they take); none of the library's code.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Holoville.HOTween
{
	public enum EaseType
	{
		EaseInQuad,
		EaseOutQuad
	}

	/// <summary>
	/// What a tween moves, how it eases, and the message it sends when it ends.
	/// </summary>
	public class TweenParms
	{
		internal string property;
		internal Vector3 end;
		internal EaseType ease;
		internal GameObject receiver;
		internal string method;
		internal object value;
		internal SendMessageOptions options;

		public TweenParms Prop(string propertyName, Vector3 endValue)
		{
			property = propertyName;
			end = endValue;
			return this;
		}

		public TweenParms Ease(EaseType easeType)
		{
			ease = easeType;
			return this;
		}

		public TweenParms OnComplete(GameObject target, string methodName, object value, SendMessageOptions options)
		{
			receiver = target;
			method = methodName;
			this.value = value;
			this.options = options;
			return this;
		}
	}

	public static class HOTween
	{
		class Tween
		{
			public object target;
			public PropertyInfo property;
			public Vector3 start;
			public float duration;
			public float elapsed;
			public TweenParms parms;
		}

		/// <summary>
		/// Advances the tweens with the frames.
		/// </summary>
		class Runner : MonoBehaviour
		{
			void Update()
			{
				foreach (Tween tween in tweens.ToArray())
				{
					tween.elapsed += Time.deltaTime;
					float t = Math.Min(tween.elapsed / tween.duration, 1f);
					float eased = tween.parms.ease == EaseType.EaseInQuad ? t * t : t * (2f - t);
					tween.property.SetValue(tween.target, t < 1f ? tween.start + (tween.parms.end - tween.start) * eased : tween.parms.end);
					if (t < 1f) continue;
					tweens.Remove(tween);
					tween.parms.receiver?.SendMessage(tween.parms.method, tween.parms.value, tween.parms.options);
				}
			}

			void OnDestroy()
			{
				runner = null;
				tweens.Clear();
			}
		}

		static List<Tween> tweens = new List<Tween>();
		static GameObject runner;

		/// <summary>
		/// Makes the object whose frames advance the tweens, kept across scene loads when
		/// permanentInstance is set; while it is there, a second call changes nothing.
		/// </summary>
		public static void Init(bool permanentInstance, bool renameInstanceToCountTweens, bool allowOverwriteManager)
		{
			if (runner != null) return;
			runner = new GameObject("HOTween");
			runner.AddComponent<Runner>();
			if (permanentInstance) MonoBehaviour.DontDestroyOnLoad(runner);
		}

		/// <summary>
		/// Moves target's Vector3 property, named in parms, from where it is to the end value over
		/// duration seconds.
		/// </summary>
		public static void To(object target, float duration, TweenParms parms)
		{
			PropertyInfo property = target.GetType().GetProperty(parms.property);
			tweens.Add(new Tween { target = target, property = property, start = (Vector3)property.GetValue(target), duration = duration, parms = parms });
		}
	}
}
