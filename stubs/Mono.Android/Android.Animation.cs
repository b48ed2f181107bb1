// Stands in for the Android OS property animators (Android.Animation): an animator sets the end value
// at once when started and tells its start, one update and its end on the main looper.
using System;
using Android.OS;

namespace Android.Animation
{
    public partial interface ITypeEvaluator : Android.Runtime.IJavaObject
    {
        Java.Lang.Object Evaluate(float fraction, Java.Lang.Object startValue, Java.Lang.Object endValue);
    }

    public abstract partial class Animator : Java.Lang.Object
    {
        public event EventHandler AnimationStart;
        public event EventHandler AnimationEnd;
        public event EventHandler AnimationCancel;
        public bool IsRunning { get; private set; }
        public long Duration { get; protected set; } = 300;
        public virtual Animator SetDuration(long duration) { Duration = duration; return this; }
        public virtual void Start()
        {
            IsRunning = true;
            new Handler(Looper.MainLooper).Post(() =>
            {
                AnimationStart?.Invoke(this, EventArgs.Empty);
                Apply(1f);
                IsRunning = false;
                AnimationEnd?.Invoke(this, EventArgs.Empty);
            });
        }
        /// <summary>
        /// Only AnimationCancel is raised; Android follows a cancel with the end event too.
        /// </summary>
        public virtual void Cancel() { if (IsRunning) { IsRunning = false; AnimationCancel?.Invoke(this, EventArgs.Empty); } }
        /// <summary>
        /// End does nothing here, unlike Android, where it jumps to the end values and reports the
        /// end.
        /// </summary>
        public virtual void End() { }
        protected abstract void Apply(float fraction);
    }

    public partial class ValueAnimator : Animator
    {
        protected object[] values;
        ITypeEvaluator evaluator;
        public event EventHandler<AnimatorUpdateEventArgs> Update;
        public object AnimatedValue { get; private set; }
        public float AnimatedFraction { get; private set; }
        public static ValueAnimator OfFloat(params float[] values) => new ValueAnimator { values = Array.ConvertAll(values, v => (object)v) };
        public static ValueAnimator OfInt(params int[] values) => new ValueAnimator { values = Array.ConvertAll(values, v => (object)v) };
        public static ValueAnimator OfObject(ITypeEvaluator evaluator, params Java.Lang.Object[] values) => new ValueAnimator { evaluator = evaluator, values = values };
        public new ValueAnimator SetDuration(long duration) { Duration = duration; return this; }
        public void SetEvaluator(ITypeEvaluator value) => evaluator = value;
        protected override void Apply(float fraction)
        {
            AnimatedFraction = fraction;
            if (values != null && values.Length > 0)
            {
                var end = values[values.Length - 1];
                AnimatedValue = evaluator != null ? evaluator.Evaluate(fraction, values[0] as Java.Lang.Object, end as Java.Lang.Object) : end;
            }
            OnAnimated();
            Update?.Invoke(this, new AnimatorUpdateEventArgs(this));
        }
        protected virtual void OnAnimated() { }

        public partial class AnimatorUpdateEventArgs : EventArgs
        {
            public AnimatorUpdateEventArgs(ValueAnimator animation) { Animation = animation; }
            public ValueAnimator Animation { get; }
        }
    }

    /// <summary>Animates a property of a target by its name (set through reflection).</summary>
    public sealed partial class ObjectAnimator : ValueAnimator
    {
        Java.Lang.Object target;
        string propertyName;
        public static ObjectAnimator OfFloat(Java.Lang.Object target, string propertyName, params float[] values)
            => new ObjectAnimator { target = target, propertyName = propertyName, values = Array.ConvertAll(values, v => (object)v) };
        public static ObjectAnimator OfInt(Java.Lang.Object target, string propertyName, params int[] values)
            => new ObjectAnimator { target = target, propertyName = propertyName, values = Array.ConvertAll(values, v => (object)v) };
        public static ObjectAnimator OfObject(Java.Lang.Object target, string propertyName, ITypeEvaluator evaluator, params Java.Lang.Object[] values)
        {
            var a = new ObjectAnimator { target = target, propertyName = propertyName, values = values };
            a.SetEvaluator(evaluator);
            return a;
        }
        public new ObjectAnimator SetDuration(long duration) { Duration = duration; return this; }
        protected override void OnAnimated()
        {
            // Android calls the target's setter method for the name; this stub instead sets a
            // public C# property found by name, ignoring case, and converts the value when its
            // type differs.
            var p = target?.GetType().GetProperty(propertyName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.IgnoreCase);
            if (p != null && p.CanWrite && AnimatedValue != null)
                p.SetValue(target, p.PropertyType.IsInstanceOfType(AnimatedValue) ? AnimatedValue : Convert.ChangeType(AnimatedValue, p.PropertyType));
        }
    }
}
