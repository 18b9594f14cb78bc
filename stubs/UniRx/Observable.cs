// Stand-in for UniRx: Unit, Observable.Interval run by the host's frames (each period of frame time emits once), and
// ReactiveProperty; Frames.Reset stops every running interval.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UniRx
{
    public struct Unit
    {
        public static readonly Unit Default = new Unit();
    }

    public static partial class Observable
    {
        private static readonly List<IntervalObservable.Subscription> running = new List<IntervalObservable.Subscription>();

        static Observable()
        {
            Frames.Update += delta =>
            {
                foreach (var s in running.ToArray())
                    s.Tick(delta);
            };
            Frames.Resetting += running.Clear;
        }

        /// <summary>Emits 0, 1, 2... once per period of frame time, from when it is subscribed.</summary>
        public static IObservable<long> Interval(TimeSpan period)
        {
            return new IntervalObservable((float)period.TotalSeconds);
        }

        public static IObservable<Unit> AsUnitObservable<T>(this IObservable<T> source)
        {
            return new UnitObservable<T>(source);
        }

        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext)
        {
            return source.Subscribe(new ActionObserver<T>(onNext));
        }

        private class IntervalObservable : IObservable<long>
        {
            private readonly float period;

            public IntervalObservable(float period)
            {
                this.period = period;
            }

            public IDisposable Subscribe(IObserver<long> observer)
            {
                var s = new Subscription(period, observer);
                running.Add(s);
                return s;
            }

            internal class Subscription : IDisposable
            {
                private readonly float period;
                private readonly IObserver<long> observer;
                private float elapsed;
                private long count;

                public Subscription(float period, IObserver<long> observer)
                {
                    this.period = period;
                    this.observer = observer;
                }

                public void Tick(float delta)
                {
                    elapsed += delta;
                    // One frame can emit several values: with a 1 s period, a 2.5 s frame gives
                    // two values and carries 0.5 s to the next frame. A period of zero or less
                    // never emits, and disposing inside OnNext stops the loop.
                    while (period > 0f && elapsed >= period - 1e-5f && running.Contains(this))
                    {
                        elapsed -= period;
                        observer.OnNext(count++);
                    }
                }

                public void Dispose()
                {
                    running.Remove(this);
                }
            }
        }

        private class UnitObservable<T> : IObservable<Unit>
        {
            private readonly IObservable<T> source;

            public UnitObservable(IObservable<T> source)
            {
                this.source = source;
            }

            public IDisposable Subscribe(IObserver<Unit> observer)
            {
                return source.Subscribe(new ActionObserver<T>(_ => observer.OnNext(Unit.Default)));
            }
        }

        private class ActionObserver<T> : IObserver<T>
        {
            private readonly Action<T> onNext;

            public ActionObserver(Action<T> onNext)
            {
                this.onNext = onNext;
            }

            public void OnNext(T value) { onNext(value); }
            /// <summary>
            /// Errors are dropped here, whereas UniRx's Subscribe(onNext) rethrows them.
            /// </summary>
            public void OnError(Exception error) { }
            public void OnCompleted() { }
        }
    }

    /// <summary>A value the host reads through Value.</summary>
    public partial class ReactiveProperty<T>
    {
        /// <summary>
        /// A plain field here, so setting it notifies no one, unlike UniRx's ReactiveProperty,
        /// which can be subscribed to for changes.
        /// </summary>
        public T Value;
    }
}
