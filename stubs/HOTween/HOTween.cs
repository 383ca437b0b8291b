// Stand-in of HOTween: tweens a float or a position along a path, advanced every frame by the engine stand-in.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Holoville.HOTween
{
	public enum LoopType
	{
		Yoyo
	}

	public enum EaseType
	{
		Linear, EaseOutQuad
	}

	public class TweenParms
	{
		internal string prop;
		internal object end;
		internal int loops = 1;
		internal EaseType ease = EaseType.EaseOutQuad;
		internal Action done;
		internal bool autokill = true;

		public TweenParms Prop (string propName, object endVal)
		{
			prop = propName;
			end = endVal;
			return this;
		}

		public TweenParms Loops (int loops, LoopType loopType)
		{
			this.loops = loops;
			return this;
		}

		public TweenParms Ease (EaseType easeType)
		{
			ease = easeType;
			return this;
		}

		public TweenParms OnComplete (Action function)
		{
			done = function;
			return this;
		}

		public TweenParms AutoKill (bool active)
		{
			autokill = active;
			return this;
		}
	}

	// A plain path: straight lines through its points, run at an even speed.
	public class PlugVector3Path
	{
		Vector3[] points;

		internal PlugVector3Path (Vector3[] points)
		{
			this.points = points;
		}

		internal Vector3 at (float part)
		{
			float length = 0;
			for (int i = 1; i < points.Length; i++)
				length += (points [i] - points [i - 1]).magnitude;
			float d = part * length;
			for (int i = 1; i < points.Length; i++) {
				Vector3 s = points [i] - points [i - 1];
				if (d <= s.magnitude || i == points.Length - 1)
					return points [i - 1] + s * Math.Min (d / s.magnitude, 1);
				d -= s.magnitude;
			}
			return points [0];
		}
	}

	public class Tweener
	{
		internal object target;
		TweenParms p;
		float duration, elapsed;
		bool paused;
		object from;
		FieldInfo field;
		PropertyInfo property;

		internal Tweener (object target, float duration, TweenParms p)
		{
			this.target = target;
			this.duration = duration;
			this.p = p;
			field = target.GetType ().GetField (p.prop);
			property = target.GetType ().GetProperty (p.prop);
			from = field != null ? field.GetValue (target) : property.GetValue (target);
			apply ();
		}

		public void Restart ()
		{
			elapsed = 0;
			paused = false;
			if (!HOTween.tweens.Contains (this))
				HOTween.tweens.Add (this);
			apply ();
		}

		public void Pause ()
		{
			paused = true;
		}

		public void Kill ()
		{
			HOTween.tweens.Remove (this);
		}

		internal void update ()
		{
			if (paused)
				return;
			elapsed = Math.Min (elapsed + Time.deltaTime, duration * p.loops);
			apply ();
			if (elapsed < duration * p.loops)
				return;
			paused = true;
			if (p.autokill)
				Kill ();
			p.done?.Invoke ();
		}

		void apply ()
		{
			int loop = (int)(elapsed / duration);
			float t = elapsed / duration - loop;
			if (loop % 2 == 1)
				t = 1 - t;
			if (p.ease == EaseType.EaseOutQuad)
				t = t * (2 - t);
			object v = p.end is PlugVector3Path path ? path.at (t) : (float)from + ((float)p.end - (float)from) * t;
			if (field != null)
				field.SetValue (target, v);
			else
				property.SetValue (target, v);
		}
	}

	public static class HOTween
	{
		internal static List<Tweener> tweens = new List<Tweener> ();

		/// <summary>
		/// Init does nothing in this stub, while HOTween's Init sets up its manager and options
		/// from these flags.
		/// </summary>
		public static void Init (bool permanentInstance, bool renameInstanceToCountTweens, bool allowEditorCalls)
		{
		}

		public static Tweener To (object target, float duration, TweenParms parms)
		{
			Tweener t = new Tweener (target, duration, parms);
			tweens.Add (t);
			return t;
		}

		/// <summary>
		/// includeNestedTweens is ignored in this stub.
		/// </summary>
		public static List<Tweener> GetTweenersByTarget (object target, bool includeNestedTweens)
		{
			return tweens.FindAll (t => t.target == target);
		}

		internal static void update ()
		{
			foreach (Tweener t in tweens.ToArray ())
				if (t.target is Component c && c.gameObject.destroyed)
					t.Kill ();
				else
					t.update ();
		}
	}
}
