/*
 * Keeps an observable collection of servers and raises ServersChanged with that collection; custom
 * servers can be added or removed, and the list can be updated and saved.
 */
using System;
using System.Collections.ObjectModel;

namespace ALRINOR.Renvirio.Framework
{
    public interface ISmartPositionsServerManager
    {
        event EventHandler<ObservableCollection<SmartPositionServerModel>> ServersChanged;

        ObservableCollection<SmartPositionServerModel> SmartPositionServers
        {
            get;
        }

        void AddCustomServer(SmartPositionServerModel server);

        void RemoveCustomServer(SmartPositionServerModel server);

        void UpdateServerList();

        void SaveServerList();
    }
}
