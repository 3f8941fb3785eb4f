// Stand-in for the HOTween library: tweens that move properties of an object to given values over
// game time, eased, driven by the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Holoville.HOTween
{
    public enum EaseType { Linear, EaseInOutCubic }

    public class TweenParms
    {
        internal List<(string name, object value, bool relative)> props = new List<(string, object, bool)>();
        internal EaseType ease;
        internal Action complete;

        public TweenParms Prop(string name, object value, bool relative = false)
        {
            props.Add((name, value, relative));
            return this;
        }

        public TweenParms Ease(EaseType easeType)
        {
            ease = easeType;
            return this;
        }

        public TweenParms OnComplete(Action callback)
        {
            complete = callback;
            return this;
        }
    }

    public static class HOTween
    {
        /// <summary>Moves each Vector3 or Quaternion property from its value now to the given one over duration seconds.</summary>
        public static void To(object target, float duration, TweenParms parms) => Host.StartCoroutine(Run(target, duration, parms));

        static IEnumerator Run(object target, float duration, TweenParms parms)
        {
            // Only properties are looked up, and only Vector3 and Quaternion values are moved,
            // relative ones only as Vector3; HOTween itself also tweens fields and other types
            // such as float and Color.
            var props = parms.props.Select(p =>
            {
                PropertyInfo property = target.GetType().GetProperty(p.name);
                object from = property.GetValue(target);
                return (property, from, p.relative ? (Vector3)from + (Vector3)p.value : p.value);
            }).ToList();
            for (float elapsed = 0; elapsed < duration;)
            {
                yield return null;
                elapsed += Time.deltaTime;
                float t = Ease(parms.ease, Mathf.Clamp01(elapsed / duration));
                foreach (var (property, from, to) in props)
                    property.SetValue(target, from is Quaternion a ? Quaternion.Lerp(a, (Quaternion)to, t) : (object)((Vector3)from + ((Vector3)to - (Vector3)from) * t));
            }
            parms.complete?.Invoke();
        }

        static float Ease(EaseType ease, float t) =>
            ease == EaseType.EaseInOutCubic ? (t < 0.5f ? 4 * t * t * t : 1 - (float)Math.Pow(-2 * t + 2, 3) / 2) : t;
    }
}
