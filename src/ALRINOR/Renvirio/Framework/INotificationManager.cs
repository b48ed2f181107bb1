/*
 * Indexed notification list with Count and an indexer, lookup by ID through Find, and Insert, Add,
 * Remove, Update and Clear.
 */
namespace ALRINOR.Renvirio.Framework
{
    public interface INotificationManager
    {
        int Count
        { get; }

        INotification this[int index]
        { get; }

        INotification Find(int nID);

        void Insert(int index, INotification notification);

        void Add(INotification notification);

        void Remove(INotification notification);

        void Update(INotification notification);

        void Clear();
    }
}
