// Stand-in for the MvvmCross 5 Messenger plugin (MvvmCross.Plugins.Messenger): a working publish/subscribe hub with weak or strong subscriptions.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Platform;
using MvvmCross.Platform.Core;
using MvvmCross.Platform.Plugins;

namespace MvvmCross.Plugins.Messenger
{
    public abstract class MvxMessage
    {
        protected MvxMessage(object sender)
        {
            Sender = sender ?? throw new ArgumentNullException(nameof(sender));
        }
        public object Sender { get; private set; }
    }

    public enum MvxReference { Weak, Strong }

    public sealed class MvxSubscriptionToken : IDisposable
    {
        private readonly Action<MvxSubscriptionToken> m_dispose;
        private readonly object[] m_dependents;

        public MvxSubscriptionToken(Guid id, Action<MvxSubscriptionToken> dispose, params object[] dependentObjects)
        {
            Id = id;
            m_dispose = dispose;
            m_dependents = dependentObjects;   // keeps the delivery action of a weak subscription alive as long as the token
        }

        public Guid Id { get; private set; }
        public void Dispose() => m_dispose?.Invoke(this);
    }

    public interface IMvxMessenger
    {
        MvxSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak, string tag = null) where TMessage : MvxMessage;
        MvxSubscriptionToken SubscribeOnMainThread<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak, string tag = null) where TMessage : MvxMessage;
        MvxSubscriptionToken SubscribeOnThreadPoolThread<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak, string tag = null) where TMessage : MvxMessage;
        void Unsubscribe<TMessage>(MvxSubscriptionToken mvxSubscriptionId) where TMessage : MvxMessage;
        bool HasSubscriptionsFor<TMessage>() where TMessage : MvxMessage;
        int CountSubscriptionsFor<TMessage>() where TMessage : MvxMessage;
        void Publish<TMessage>(TMessage message) where TMessage : MvxMessage;
        void Publish(MvxMessage message);
        void Publish(MvxMessage message, Type messageType);
    }

    public class MvxMessengerHub : IMvxMessenger
    {
        private enum Delivery { Immediate, MainThread, ThreadPool }

        private sealed class Subscription
        {
            public Guid Id;
            /// <summary>
            /// Tag is stored, but nothing in this stub reads it; MvvmCross can list, count and
            /// check subscriptions by tag.
            /// </summary>
            public string Tag;
            public Delivery Delivery;
            public Action<object> Strong;
            public WeakReference<Action<object>> Weak;
            public Action<object> Target
            {
                get
                {
                    if (Strong != null) return Strong;
                    return Weak.TryGetTarget(out var a) ? a : null;
                }
            }
        }

        private readonly Dictionary<Type, Dictionary<Guid, Subscription>> m_subscriptions = new Dictionary<Type, Dictionary<Guid, Subscription>>();

        /// <summary>
        /// Subscribing and unsubscribing publish nothing here; MvvmCross sends an
        /// MvxSubscriberChangeMessage whenever the subscriber count for a message type changes.
        /// </summary>
        private MvxSubscriptionToken Add<TMessage>(Action<TMessage> deliveryAction, MvxReference reference, string tag, Delivery delivery) where TMessage : MvxMessage
        {
            if (deliveryAction == null) throw new ArgumentNullException(nameof(deliveryAction));
            Action<object> action = o => deliveryAction((TMessage)o);
            var s = new Subscription { Id = Guid.NewGuid(), Tag = tag, Delivery = delivery };
            if (reference == MvxReference.Strong) s.Strong = action;
            else s.Weak = new WeakReference<Action<object>>(action);
            lock (m_subscriptions)
            {
                if (!m_subscriptions.TryGetValue(typeof(TMessage), out var d))
                    m_subscriptions[typeof(TMessage)] = d = new Dictionary<Guid, Subscription>();
                d[s.Id] = s;
            }
            return new MvxSubscriptionToken(s.Id, t => Unsubscribe(typeof(TMessage), t), action, deliveryAction);
        }

        public MvxSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak, string tag = null) where TMessage : MvxMessage
            => Add(deliveryAction, reference, tag, Delivery.Immediate);
        public MvxSubscriptionToken SubscribeOnMainThread<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak, string tag = null) where TMessage : MvxMessage
            => Add(deliveryAction, reference, tag, Delivery.MainThread);
        public MvxSubscriptionToken SubscribeOnThreadPoolThread<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak, string tag = null) where TMessage : MvxMessage
            => Add(deliveryAction, reference, tag, Delivery.ThreadPool);

        public void Unsubscribe<TMessage>(MvxSubscriptionToken mvxSubscriptionId) where TMessage : MvxMessage
            => Unsubscribe(typeof(TMessage), mvxSubscriptionId);

        private void Unsubscribe(Type messageType, MvxSubscriptionToken token)
        {
            if (token == null) return;
            lock (m_subscriptions)
                if (m_subscriptions.TryGetValue(messageType, out var d)) d.Remove(token.Id);
        }

        private List<Subscription> Live(Type messageType)
        {
            lock (m_subscriptions)
            {
                if (!m_subscriptions.TryGetValue(messageType, out var d)) return new List<Subscription>();
                foreach (var dead in d.Values.Where(s => s.Target == null).Select(s => s.Id).ToList()) d.Remove(dead);
                return d.Values.ToList();
            }
        }

        public bool HasSubscriptionsFor<TMessage>() where TMessage : MvxMessage => CountSubscriptionsFor<TMessage>() > 0;
        public int CountSubscriptionsFor<TMessage>() where TMessage : MvxMessage => Live(typeof(TMessage)).Count;

        /// <summary>
        /// Publish&lt;MvxMessage&gt; here looks up subscribers registered for MvxMessage itself,
        /// while MvvmCross logs a warning and delivers nothing when the type argument is the base
        /// MvxMessage.
        /// </summary>
        public void Publish<TMessage>(TMessage message) where TMessage : MvxMessage => Publish(message, typeof(TMessage));
        public void Publish(MvxMessage message) => Publish(message, message.GetType());

        public void Publish(MvxMessage message, Type messageType)
        {
            if (message == null) throw new ArgumentNullException(nameof(message));
            foreach (var s in Live(messageType))
            {
                var a = s.Target;
                if (a == null) continue;
                switch (s.Delivery)
                {
                    case Delivery.MainThread:
                        var d = MvxSingleton<IMvxMainThreadDispatcher>.Instance;
                        if (d != null) d.RequestMainThreadAction(() => a(message));
                        else a(message);
                        break;
                    case Delivery.ThreadPool:
                        Task.Run(() => a(message));
                        break;
                    default:
                        a(message);
                        break;
                }
            }
        }
    }

    /// <summary>Registers the messenger hub as IMvxMessenger.</summary>
    public class PluginLoader : IMvxPluginLoader
    {
        public static readonly PluginLoader Instance = new PluginLoader();
        private bool m_loaded;

        public void EnsureLoaded()
        {
            if (m_loaded) return;
            Mvx.RegisterSingleton<IMvxMessenger>(new MvxMessengerHub());
            m_loaded = true;
        }
    }
}
