/*
 * Messenger message types. MvxNotificationMessage names an event with a MessageId and carries an
 * untyped Parameters object. ChangeNotification<T> carries a typed payload together with an
 * IComparable cookie. Both pass the sender to MvxMessage.
 */
using ALRINOR.Renvirio.Framework;
using MvvmCross.Plugins.Messenger;
using System;

namespace ALRINOR.Renvirio.AppCore
{
    //The MvxNotificationMessage enumeration message ID values
    public class MvxNotificationMessage : MvxMessage
    {
        public enum MessageId
        {
            Antenna,
            Unit,
            RealtimeDataServer,
            RealtimeProfilesCountChanged,
            BluetoothDeviceSelected,
            SymbologyChanged,
            FeatureClassCreationViewClosed,
            SelectSpatialReferenceViewClosed,
            SelectDatumTransformationViewClosed,
            WebMapLayerSelected,
            WebFeatureLayerSelected,
            BackPressed,
            DistoWizardBack,
            BluetoothConnect,
            BluetoothRadioAttributeChanged,
            RTKPROFILE,
            RTKProfileChanged,
            RTKProfilesHasChanged,
            RPCProfileChanged,
            SpatialReferenceDialogClosed,
            DatumTransformationDialogClosed,
            DatumTransformationSelectionViewModel_Message,
            DataServerCreated,
            ServerAdded,
        };

        public MvxNotificationMessage(object sender, MessageId messageType) : base(sender)
        {
            m_eType = messageType;
        }
        /// <summary>
        /// Id and Parameters stay writable after construction. Parameters is null unless set, and
        /// receivers cast it to whatever the sender stored.
        /// </summary>
        public MessageId Id { get { return m_eType; } set { m_eType = value; } }
        public object Parameters { get { return m_objParams; } set { m_objParams = value; } }

        private object m_objParams;
        private MessageId m_eType;
    }
    public class ChangeNotification<T> : MvxMessage
    {
        /// <summary>
        /// The payload and cookie are fixed by the constructor. The cookie is only stored here, so
        /// sender and receiver decide what it means.
        /// </summary>
        public T Payload { get; private set; }
        public System.IComparable Cookie { get; private set; }

        public ChangeNotification(object sender, System.IComparable cookie, T payload)
            : base(sender)
        {
            this.Payload = payload;
            this.Cookie = cookie;
        }
    }


}
