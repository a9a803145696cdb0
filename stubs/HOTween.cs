// A plain stand-in for the HOTween tweening library: it tweens a Quaternion property (such as a
// Transform's rotation) by relative Euler angles, linearly, with the engine's frames.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Holoville.HOTween
{
	public enum LoopType { Yoyo }
	public enum EaseType { Linear }

	public class TweenParms
	{
		internal string property;
		internal Vector3 by;
		internal int loops = 1;
		internal LoopType loopType;

		public TweenParms Prop(string property, object value, bool relative)
		{
			this.property = property;
			by = (Vector3)value;
			return this;
		}
		public TweenParms Loops(int loops, LoopType loopType) { this.loops = loops; this.loopType = loopType; return this; }
		public TweenParms Ease(EaseType ease) => this;
	}

	public static class HOTween
	{
		static readonly List<Action> rewinds = new List<Action>();

		public static void Init(bool permanentInstance, bool renameInstance, bool allowEditorCalls) { }

		public static void To(object target, float duration, TweenParms parms)
		{
			PropertyInfo property = target.GetType().GetProperty(parms.property);
			Quaternion start = (Quaternion)property.GetValue(target);
			float elapsed = 0;
			bool stopped = false;
			rewinds.Add(() => { stopped = true; property.SetValue(target, start); });
			Engine.tweens.Add(dt =>
			{
				if (stopped) return false;
				elapsed += dt;
				int cycle = (int)(elapsed / duration);
				bool done = parms.loops >= 0 && cycle >= parms.loops;
				float f = done ? 1 : elapsed % duration / duration;
				if (parms.loopType == LoopType.Yoyo && (done ? parms.loops - 1 : cycle) % 2 == 1) f = 1 - f;
				property.SetValue(target, start * Quaternion.Euler(parms.by.x * f, parms.by.y * f, parms.by.z * f));
				return !done;
			});
		}

		/// <summary>Puts every tweened target back at its start and stops the tweens.</summary>
		public static void Rewind()
		{
			foreach (Action rewind in rewinds) rewind();
			rewinds.Clear();
		}
	}
}

namespace Holoville.HOTween.Plugins
{
	class PluginsNamespace { }
}
