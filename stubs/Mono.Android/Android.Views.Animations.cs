// Stands in for the Android OS view animations (Android.Views.Animations): an animation keeps its
// settings and, when started, tells its start and end at once (on the main looper); nothing moves.
using System;
using Android.OS;

namespace Android.Views.Animations
{
    public enum Dimension { Absolute = 0, RelativeToSelf = 1, RelativeToParent = 2 }

    public abstract partial class Animation : Java.Lang.Object
    {
        public long Duration { get; set; }
        public bool FillAfter { get; set; }
        public bool FillBefore { get; set; } = true;
        public long StartOffset { get; set; }
        /// <summary>
        /// Ignored in this stub, which never raises AnimationRepeat; Android repeats the animation
        /// this many more times and calls the repeat callback each time.
        /// </summary>
        public int RepeatCount { get; set; }
        public IInterpolator Interpolator { get; set; }
        public bool HasStarted { get; private set; }
        public bool HasEnded { get; private set; }
        public event EventHandler<AnimationStartEventArgs> AnimationStart;
        public event EventHandler<AnimationEndEventArgs> AnimationEnd;
        public event EventHandler<AnimationRepeatEventArgs> AnimationRepeat;
        IAnimationListener listener;
        public void SetAnimationListener(IAnimationListener listener) => this.listener = listener;
        /// <summary>
        /// Only marks the end; Android also calls the end listener when a started animation is
        /// cancelled, and here a start and end already posted still run.
        /// </summary>
        public void Cancel() => HasEnded = true;
        public void Reset() { HasStarted = HasEnded = false; }
        internal void Run()
        {
            HasStarted = true;
            HasEnded = false;
            new Handler(Looper.MainLooper).Post(() =>
            {
                listener?.OnAnimationStart(this);
                AnimationStart?.Invoke(this, new AnimationStartEventArgs(this));
                HasEnded = true;
                listener?.OnAnimationEnd(this);
                AnimationEnd?.Invoke(this, new AnimationEndEventArgs(this));
            });
        }

        public partial interface IAnimationListener : Android.Runtime.IJavaObject
        {
            void OnAnimationEnd(Animation animation);
            void OnAnimationRepeat(Animation animation);
            void OnAnimationStart(Animation animation);
        }
        public partial class AnimationStartEventArgs : EventArgs
        {
            public AnimationStartEventArgs(Animation animation) { Animation = animation; }
            public Animation Animation { get; }
        }
        public partial class AnimationEndEventArgs : EventArgs
        {
            public AnimationEndEventArgs(Animation animation) { Animation = animation; }
            public Animation Animation { get; }
        }
        public partial class AnimationRepeatEventArgs : EventArgs
        {
            public AnimationRepeatEventArgs(Animation animation) { Animation = animation; }
            public Animation Animation { get; }
        }
    }

    public partial class ScaleAnimation : Animation
    {
        public ScaleAnimation(float fromX, float toX, float fromY, float toY) { FromX = fromX; ToX = toX; FromY = fromY; ToY = toY; }
        /// <summary>
        /// The pivot is dropped here; Android scales about it.
        /// </summary>
        public ScaleAnimation(float fromX, float toX, float fromY, float toY, float pivotX, float pivotY) : this(fromX, toX, fromY, toY) { }
        public ScaleAnimation(float fromX, float toX, float fromY, float toY, Dimension pivotXType, float pivotXValue, Dimension pivotYType, float pivotYValue) : this(fromX, toX, fromY, toY) { }
        public float FromX { get; } public float ToX { get; } public float FromY { get; } public float ToY { get; }
    }

    public partial class TranslateAnimation : Animation
    {
        public TranslateAnimation(float fromXDelta, float toXDelta, float fromYDelta, float toYDelta) { }
        public TranslateAnimation(Dimension fromXType, float fromXValue, Dimension toXType, float toXValue, Dimension fromYType, float fromYValue, Dimension toYType, float toYValue) { }
    }

    public partial class AlphaAnimation : Animation
    {
        public AlphaAnimation(float fromAlpha, float toAlpha) { FromAlpha = fromAlpha; ToAlpha = toAlpha; }
        public float FromAlpha { get; }
        public float ToAlpha { get; }
    }

    public partial class AnimationSet : Animation
    {
        readonly System.Collections.Generic.List<Animation> animations = new System.Collections.Generic.List<Animation>();
        /// <summary>
        /// shareInterpolator is ignored here; Android then gives the set's interpolator to every
        /// child animation.
        /// </summary>
        public AnimationSet(bool shareInterpolator) { }
        public void AddAnimation(Animation a) => animations.Add(a);
        public System.Collections.Generic.IReadOnlyList<Animation> Animations => animations;
    }

    public partial interface IInterpolator : Android.Runtime.IJavaObject { float GetInterpolation(float input); }

    public partial class LinearInterpolator : Java.Lang.Object, IInterpolator { public float GetInterpolation(float input) => input; }
    public partial class AccelerateInterpolator : Java.Lang.Object, IInterpolator { public float GetInterpolation(float input) => input * input; }
    public partial class DecelerateInterpolator : Java.Lang.Object, IInterpolator { public float GetInterpolation(float input) => 1 - (1 - input) * (1 - input); }
}
