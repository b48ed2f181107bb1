/*
 * Observer pair: observables add and remove observers, and an observer's OnChanged call carries no
 * details of the change.
 */
namespace ALRINOR.Renvirio.Framework
{
    public interface IAlrinorObservable
    {
        void AddObserver(IAlrinorObserver observer);

        void RemoveObserver(IAlrinorObserver observer);
    }

    public interface IAlrinorObserver
    {
        void OnChanged();
    }
}
