/*
 * Drives a GNSS receiver over serial ports: text commands answered up to a learned prompt, binary
 * and NMEA messages read either synchronously or by a DataReceived handler on the first port, and
 * incoming correction streams either passed raw to a second port or split into RTCM 3, RTCM 2 or
 * CMR messages and re-framed for the first port. The handler and the synchronous readers share the
 * first port. A sync event coordinates them: attaching the handler sets it and detaching resets
 * it. SendCommand with a timeout detaches the handler, reads the reply and reattaches it. Sky-view
 * tracking settings, initial log setup, log file naming, GPS power control and license flags are
 * built on these calls.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.IO;
using System.IO.Ports;

using System.Text;
using System.Globalization;

using ALRINOR.Renvirio.Ports;
using ALRINOR.Renvirio.Utilities;
using ALRINOR.Renvirio.SpatialReferences;
using ALRINOR.SystemUtilities;

namespace ALRINOR.Renvirio.GNSS.Devices
{
    #region Class GNSSNovatelDevice
  internal partial class GNSSNovatelDevice : ISurveyDevice2, ISurveyDevice, ISurveyDeviceInfo, IGNSSDevice2, IGNSSDevice, IGNSSDeviceEvents, IGNSSDeviceStatus, IAlrinorLicense, INovatelLicense, IPrecisePointPositioning, ICoordinateSystemSupport, IGNSSDeviceConfiguration, IGNSSRealtimeConfiguration, IAlrinorAntennaConfiguration, ISurveyDeviceEvents2, ISurveyDeviceEvents, IGNSSDataLoggingSystem, IGNSSDataLoggingSystemEvents, IGNSSPositioningSystem, IGNSSPositioningSystemEvents, IGNSSSatelliteInfoSystem, IGNSSSatelliteInfoSystemEvents, NMEA.INMEAMessagingSystem, NMEA.INMEAMessagingSystemEvents, IInspectQualityGates
  {
    #region Implementation

    #region Local Methods

    #region RTK Message Handling
    /// <summary>
    /// Tries RTCM 3, then RTCM 2, then CMR from nRawDataIndex on and reports the first format
    /// found. The order matters because each later detector overwrites the out values of the
    /// earlier ones that failed. A hit with a negative start or length, or one ending past
    /// nRawDataLength, is turned back into NONE. Example: with 40 valid bytes, a message at 30 with
    /// length 15 ends at 45 and is rejected, so OnCorrectionDataReceived keeps those bytes until
    /// more data arrives. An exception from a detector leaves the result false.
    /// </summary>
    private bool SearchRTKMessage(byte[] byRawData, int nRawDataLength, int nRawDataIndex, 
                                                    out int nMsgStartIndex, out int nMsgLength, out Realtime.RTKDataFormat eDataFormat, out byte byMsgID)
    {
      byMsgID = 0;
      nMsgLength = 0;
      nMsgStartIndex = -1;
      eDataFormat = Realtime.RTKDataFormat.NONE;

      try
      {
        if (ContainsRtcmV3(byRawData, nRawDataLength, nRawDataIndex, out nMsgStartIndex, out nMsgLength))
        {
          eDataFormat = Realtime.RTKDataFormat.RTCM_V3;
        }
        else if (ContainsRtcmV2(byRawData, nRawDataLength, nRawDataIndex, out nMsgStartIndex, out nMsgLength, out byMsgID))
        {
          eDataFormat = Realtime.RTKDataFormat.RTCM_V2;
        }
        else if (ContainsCMR(byRawData, nRawDataLength, nRawDataIndex, out nMsgStartIndex, out nMsgLength))
        {
          eDataFormat = Realtime.RTKDataFormat.CMR;
        }

        if (eDataFormat != Realtime.RTKDataFormat.NONE)
        {
          if (nMsgStartIndex < 0 || nMsgLength < 0 || (nMsgStartIndex + nMsgLength > nRawDataLength))
          {
            eDataFormat = Realtime.RTKDataFormat.NONE;
          }
        }
      }
      catch (Exception) { }

      return eDataFormat != Realtime.RTKDataFormat.NONE;
    }

    /// <summary>
    /// Wraps one correction message in a binary frame in m_byNovatelRTKMsg and writes it to COM1.
    /// The payload length goes as a 16-bit value at offset 8 and the message ID at offset 4. The
    /// payload follows MSG_HEADER_SIZE, then a CRC32 over header plus payload. Header bytes not
    /// written here keep whatever the buffer already holds. Example: nLength 50 gives
    /// MSG_HEADER_SIZE + 50 framed bytes plus 4 CRC bytes.
    /// </summary>
    unsafe private void SendRTKMessage(byte[] byRawData, int Index, int nLength, Realtime.RTKDataFormat eDataFormat)
    {

      // The 16-bit stores through pointers use the machine's byte order, as does the CRC below.
      fixed (byte* pTemp = &m_byNovatelRTKMsg[8])
      {
        *((UInt16*)pTemp) = ((UInt16)nLength);
      }

      UInt16 nMsgID = 0;
      if (eDataFormat == Realtime.RTKDataFormat.CMR || eDataFormat == Realtime.RTKDataFormat.CMRPLUS)
      {
        nMsgID = 103; //RTKDataCMR
      }
      else if (eDataFormat == Realtime.RTKDataFormat.RTCM_V3)
      {
        nMsgID = 776; //RTKDataRTCMV3
      }

      else switch (eDataFormat)
        {
          case Realtime.RTKDataFormat.RTCM_V2:
          case Realtime.RTKDataFormat.RTCM_V2_1:
          case Realtime.RTKDataFormat.RTCM_V2_2:
          case Realtime.RTKDataFormat.RTCM_V2_3:
            {
              nMsgID = 108; //RTKDataRTCM2
              break;
            }
          // Formats other than CMR, CMR+, RTCM 3 and the RTCM 2 variants return here, and nothing
          // is written to the port.
          default:
            {
              return;
            }
        }

      fixed (byte* pTemp = &m_byNovatelRTKMsg[4])
      {
        *((UInt16*)pTemp) = nMsgID;
      }


      // The caller must make sure Index + nLength lies within byRawData and that MSG_HEADER_SIZE +
      // nLength + 4 fits m_byNovatelRTKMsg.
      for (int i = 0; i < nLength; i++)
      {
        m_byNovatelRTKMsg[MSG_HEADER_SIZE + i] = byRawData[i + Index];
      }

      //calculate CRC32:
      byte[] byCrc32 = new byte[4];
      int nTotalMsgLength = MSG_HEADER_SIZE + nLength;

      // The CRC covers header and payload only; its own four bytes are appended right after, at
      // nTotalMsgLength.
      UInt32 nCRC = (UInt32)ALRINOR.Renvirio.Utilities.CRC32.ComputeCRCValue(m_byNovatelRTKMsg, 0, nTotalMsgLength);
      fixed (byte* pTemp = &byCrc32[0])
      {
        *((UInt32*)pTemp) = nCRC;
        for (int i = 0; i < 4; i++)
        {
          m_byNovatelRTKMsg[nTotalMsgLength + i] = pTemp[i];
        }
      }

      m_ComPort1.WriteBytes(m_byNovatelRTKMsg, 0, nTotalMsgLength + 4);
    }
    #endregion

    #region Bluetooth event handling
    /// <summary>
    /// Event handling for connection lost
    /// </summary>
    /// <param name="strName">Bluetooth Device Name</param>
    /// <param name="strAddress">Bluetooth Device Address</param>
    private void OnBluetoothConnectionLost(string strName, string strAddress)
    {
      // Reacts only when COM1 is a Bluetooth port whose address equals the lost device's address
      // converted from text to a number; other ports and other devices are ignored.
      IBluetoothPort port = m_ComPort1 as IBluetoothPort;
      if (port != null)
      {
        if (port.Address == SysUtil.ConvertBluetoothAddressToLong(strAddress))
        {
          try
          {
            // A failing Disconnect is only logged, so subscribers are still told about the lost
            // connection.
            Disconnect();
          }
          catch (Exception ex)
          {
            log.Error(ex);
          }

          if (OnConnectionLost != null)
          {
            OnConnectionLost();
          }
        }
      }
    }
    #endregion

    #region Send Correction Data
    /// <summary>
    /// Without a second port, the bytes are written to m_bw1 when it is set and split into
    /// messages, and each message is framed and sent to COM1. A trailing partial message is kept in
    /// m_byRTKMsgBuffer for the next call. With an open second port, the bytes go there unchanged.
    /// Exceptions are logged at info level.
    /// </summary>
    unsafe private void OnCorrectionDataReceived(byte[] Data, int DataLength)
    {
      try
      {
        if (Data != null)
        {
          //send directly to COM1 if no Port2 exists
          if (m_ComPort2 == null)
          {
            if ((m_ComPort1 != null) && (m_ComPort1.IsOpen))
            {
              if (m_bw1 != null) m_bw1.Write(Data, 0, DataLength);

              byte[] byRawData = null;
              // nOverflow is positive once leftover plus new bytes pass RTK_BUFFER_SIZE. For
              // example, if that size were 1024, 1000 leftover and 100 new bytes give an overflow
              // of 76.
              int nBytesInBuffer = m_nBytesInRTKMsgBuffer + DataLength;
              int Index = 0;
              int nOverflow = nBytesInBuffer < RTK_BUFFER_SIZE ? 0 : nBytesInBuffer - RTK_BUFFER_SIZE;

              // With no leftover, the new array is parsed in place. On overflow, the leftover
              // bytes are dropped and only the new data is parsed, so a message split across the
              // two calls is lost instead of overrunning the buffer.
              if ((m_nBytesInRTKMsgBuffer == 0) || (nOverflow > 0))
              {
                byRawData = Data;
                nBytesInBuffer = DataLength;

                if (nOverflow > 0)
                {
                  log.Debug(string.Format("Overflow: {0}/{1}", m_nBytesInRTKMsgBuffer + DataLength, DataLength));
                }
              }
              else
              {
                // Otherwise the new bytes are appended after the leftover. For example, 10
                // leftover and 20 new bytes give 30 bytes to parse from offset 0.
                Data.CopyTo(m_byRTKMsgBuffer, m_nBytesInRTKMsgBuffer);
                byRawData = m_byRTKMsgBuffer;
                nBytesInBuffer = m_nBytesInRTKMsgBuffer + DataLength;
              }
              // Cleared here; the branch that ends the loop sets it again to the size of any
              // unparsed tail.
              m_nBytesInRTKMsgBuffer = 0;

              do
              {
                byte byMsgID = 0;
                int nMsgStartIndex, nMsgLength;
                Realtime.RTKDataFormat eDataFormat;
                // Index moves past each message found. The first search that fails ends the loop,
                // so everything from there on is kept as an incomplete tail.
                if (SearchRTKMessage(byRawData, nBytesInBuffer, Index, out nMsgStartIndex, out nMsgLength, out eDataFormat, out byMsgID))
                {
                  //Once a Msg 2021 has been received, the following Msg 2022 messages are suppressed,
                  //since the GPS Device won't understand them.

                  {
                    bool bDiscardMsg = false;

                    const byte RTCM3_MSG_ID_2021 = 21;
                    const byte RTCM3_MSG_ID_NUM1 = 20;
                    const byte RTCM3_MSG_ID_NUM2 = 23;
                    const byte RTCM3_MSG_ID_NUM3 = 24;

                    // Only RTCM 2 messages are filtered: after the first message with ID 20 or 21,
                    // later ones with ID 23 or 24 are dropped. Nothing in this method clears
                    // m_bRTCMMsg2021Received again.
                    if (eDataFormat == Realtime.RTKDataFormat.RTCM_V2)
                    {
                      if (!m_bRTCMMsg2021Received)
                      {
                        m_bRTCMMsg2021Received = byMsgID == RTCM3_MSG_ID_NUM1 || byMsgID == RTCM3_MSG_ID_2021;
                      }
                      else
                      {
                        //Now check if the message is Msg 2022
                        bDiscardMsg = byMsgID == RTCM3_MSG_ID_NUM2 || byMsgID == RTCM3_MSG_ID_NUM3;
                      }
                    }

                    if (!bDiscardMsg)
                    {
                      SendRTKMessage(byRawData, nMsgStartIndex, nMsgLength, eDataFormat);
                    }
                  }

                  // Example: a message at 5 with length 30 moves Index to 35; the loop stops once
                  // Index reaches nBytesInBuffer.
                  Index = nMsgStartIndex + nMsgLength;
                }
                else
                {
                  // The tail is moved to the start of m_byRTKMsgBuffer. The copy is skipped only
                  // when the data already is that buffer and parsing has not advanced.
                  m_nBytesInRTKMsgBuffer = nBytesInBuffer - Index;
                  if ((Index != 0) || (byRawData != m_byRTKMsgBuffer))
                  {
                    for (int i = 0; i < m_nBytesInRTKMsgBuffer; i++)
                    {
                      m_byRTKMsgBuffer[i] = byRawData[i + Index];
                    }
                  }
                  break;
                }
              } while (Index < nBytesInBuffer);
            }
          }
          else if (m_ComPort2.IsOpen)  //otherwise send to Port2 that is open
          {
            // With a second port, the data is passed through unparsed and m_bw1 is not written.
            m_ComPort2.WriteBytes(Data, 0, DataLength);
          }
        }
      }
      catch (System.Exception ex)
      {
        log.Info("Exception: " + ex.Message + ex.StackTrace);
      }
    }
    #endregion

    #region COM Port
    /// <summary>
    /// Subscribes the serial handler at most once. The sync event is set before subscribing so that
    /// CanProceed lets the handler read. Errors are ignored.
    /// </summary>
    private void AttachDataReceivedEvents()
    {
      try
      {
        if (m_evhSerialDataReceived == null)
        {
          m_SerialDataReceivedSyncEvent.Set();

          m_evhSerialDataReceived = new SerialDataReceivedEventHandler(OnSerialDataReceived);
          m_ComPort1.DataReceived += m_evhSerialDataReceived;
        }
      }
      catch (System.Exception)
      {
        ;
      }
    }

    /// <summary>
    /// Resets the sync event before unsubscribing, so a handler that is already running sees
    /// CanProceed false at its next byte and returns, leaving the port to a synchronous reader.
    /// Does nothing when no handler is attached.
    /// </summary>
    private void DetachDataReceivedEvents()
    {
      try
      {
        if (m_evhSerialDataReceived != null)
        {
          m_SerialDataReceivedSyncEvent.Reset();
          m_ComPort1.DataReceived -= m_evhSerialDataReceived;
          m_evhSerialDataReceived = null;
        }
      }
      catch (System.Exception)
      {
        ;
      }
    }
    #endregion

    /// <summary>
    /// Reads one command reply up to the receiver prompt, using nTimeout as the read timeout and
    /// restoring the previous timeout afterwards. The first call learns the prompt by reading to
    /// ']' and taking the text from the last '['; "...\r\n[P1]" yields the prompt "[P1]". A
    /// timeout, or a reply without '&lt;', gives "".
    /// </summary>
    private string ReceiveResponse(int nTimeout)
    {
      string strRead = "";
      int nInitialTimeout = m_ComPort1.ReadTimeout;
      if (nInitialTimeout != nTimeout)
      {
        m_ComPort1.ReadTimeout = nTimeout;
      }
      try
      {
        if (string.IsNullOrEmpty(m_strNovatelPrompt))
        {
          strRead = m_ComPort1.ReadTo("]");

          int n = strRead.LastIndexOf('[');
          if (n >= 0)
          {
            m_strNovatelPrompt = strRead.Substring(n) + "]";
            strRead = strRead.Substring(0, n);
          }
        }
        else
        {
          // ReadTo drops the prompt it stops at, so the prompt is appended back below.
          strRead = m_ComPort1.ReadTo(m_strNovatelPrompt);
        }

        // Skipped when ReadTo throws, so a timed-out read leaves strRead empty.
        strRead += m_strNovatelPrompt; //attach prompt read
      }
      catch (Exception ex)
      {
        log.Debug("ReceiveResponse: " + ex.Message);
      }
      finally
      {
        if (nInitialTimeout != nTimeout)
        {
          m_ComPort1.ReadTimeout = nInitialTimeout;
        }
      }

      if (strRead.Length == 0)
      {
        log.Debug("ReceiveResponse: Timeout");
      }
      else
      {
        // Only the text from the last '<' is kept, so earlier lines are dropped. For example,
        // "x\r\n<OK\r\n[P1]" becomes "<OK\r\n[P1]" before the s_arrNewLine characters are trimmed
        // from the end.
        int n = strRead.LastIndexOf('<');
        if (n < 0)
        {
          log.Debug("ReceiveResponse < not read: " + strRead);
          strRead = "";
        }
        else
        {
          strRead = strRead.Substring(n, strRead.Length - n);
          strRead = strRead.TrimEnd(s_arrNewLine);
        }

        log.Debug("ReceiveResponse: " + strRead);
      }

      return strRead;
    }

    /// <summary>
    /// Waits on Port for a complete binary message with ID unMsgID and returns a copy in byBuf. The
    /// sync bytes of s_byHeaderBin must arrive in sequence; after that, the length fields grow the
    /// expected size. Throws TimeoutException once nTimeout ms have passed, and a plain Exception
    /// if reading ends with a wrong size or ID.
    /// </summary>
    unsafe private void ReceiveBinaryMessage(IVirtualPort Port, UInt16 unMsgID, int nTimeout, out byte[] byBuf)
    {
      int nCount = 0;
      bool bTimeout = false;
      UInt16 nMsgID = 0;
      // Starts one past the sync bytes so the loop keeps reading until the header length byte sets
      // the real target.
      UInt16 unMsgLength = (UInt16)(s_byHeaderBin.Length + 1);
      try
      {
        long StartTickCount = SysUtil.GetTickCount();
        while ((nCount < unMsgLength) && (!bTimeout))
        {
          byte by = 0;
          bool bSuccess = false;
          try
          {
            by = (byte)Port.ReadByte();
            bSuccess = true;
          }
          catch (Exception ex)
          {
            log.Debug(ex.Message, ex);
          }

          long EndTickCount0 = SysUtil.GetTickCount() + 1;
          // Corrects for the tick counter wrapping past int.MaxValue. For example, a start of
          // int.MaxValue - 10 and an end of 5 give 15 elapsed.
          long tickdiff0 = (EndTickCount0 >= StartTickCount) ? EndTickCount0 - StartTickCount : EndTickCount0 + (int.MaxValue - StartTickCount);
          if (tickdiff0 >= nTimeout)
          {
            bTimeout = true;
          }
          else if (bSuccess)
          {
            // A wrong sync byte restarts the search, so bytes before a message are skipped. Once
            // all sync bytes match, they are copied to the buffer start.
            if (nCount++ < s_byHeaderBin.Length)
            {
              if (by != s_byHeaderBin[nCount - 1])
              {
                nCount = 0; //wait for next start of message
              }
              else if (nCount >= s_byHeaderBin.Length)
              {
                for (int i = 0; i < s_byHeaderBin.Length; i++)
                {
                  m_byBuffer2[i] = s_byHeaderBin[i];
                }
              }
            }
            else
            {
              //header present
              m_byBuffer2[nCount - 1] = by;
              // Offsets count from the message start: index 3 holds the header length, 4 and 5 the
              // message ID, and 8 and 9 the data length. Example: a header length of 20 and a data
              // length of 100 give 20 + 100 + 4 = 124 bytes.
              switch (nCount)
              {
                case 4:
                  {
                    unMsgLength = by; //length of the header
                    break;
                  }

                case 6:
                  {
                    //Read the ID of the received message and match with the expected one
                    fixed (byte* pTemp = &m_byBuffer2[4])
                    {
                      nMsgID = *((UInt16*)pTemp);
                      // Another ID restarts the sync search, and the rest of that message is then
                      // treated as bytes to skip.
                      if (unMsgID != nMsgID)
                      {
                        //Not the message that we are waiting for. discard the message that we just received.
                        nCount = 0; //wait for next start of message
                      }
                    }
                    break;
                  }

                case 10:
                  {
                    fixed (byte* pTemp = &m_byBuffer2[8])
                    {
                      unMsgLength += *((UInt16*)pTemp); //length of the data
                    }
                    unMsgLength += 4; //length of the CRC
                    break;
                  }
              }
            }
          }
        }
      }
      catch (Exception ex)
      {
        log.Debug(ex.Message, ex);
        log.Debug("Port.ReadTimeout: " + Port.ReadTimeout);
      }

      byBuf = null;
      if (bTimeout)
      {
        log.Debug("ReceiveBinaryMessage timed out");
        throw new TimeoutException();
      }

      // Reached when an exception ended the loop, or when a header length smaller than the bytes
      // already read stopped it early.
      if ((nCount != unMsgLength) || (unMsgID != nMsgID))
      {
        throw new Exception();
      }

      // m_byBuffer2 is reused by every call, so the message is copied out.
      byBuf = new byte[unMsgLength];
      Array.Copy(m_byBuffer2, byBuf, unMsgLength);
    }
    /// <summary>
    /// On VENUS8, chooses the channel configuration and cut-off angle from m_eSkyViewObs and the
    /// antenna configuration; other antenna configurations keep the current values. The channel
    /// configuration is sent only if it differs from m_eChannelConfiguration, while the cut-off
    /// angle is always sent. If any step throws, m_eSkyViewObs is derived again from the receiver's
    /// current settings and the exception is rethrown.
    /// </summary>
    private void SetSkyViewConfiguration()
    {
      try
      {
        double nCutOffAngle = CutOffAngle;
        if (m_eSensorType == GNSSSensorType.VENUS8)
        {
          GNSSChannelConfig nChannelConfig = ChannelConfiguration;

          if (AlrinorAntennaConfiguration == AlrinorAntennaConfigType.AS10)
          {
            switch (m_eSkyViewObs)
            {
              case SkyViewObstruction.severe:
                {
                  nChannelConfig = GNSSChannelConfig.PRIMARY_L12;
                  nCutOffAngle = 5;//using Rover AT503 settings, Office configuration (Low levels of Obstructions)
                  break;
                }

              case SkyViewObstruction.partial:
                {
                  nChannelConfig = GNSSChannelConfig.PRIMARY_L12;
                  nCutOffAngle = 10;//using Rover AT503 settings, Field configuration (High levels of Obstructions)
                  break;
                }

              case SkyViewObstruction.clear:
                {
                  nChannelConfig = GNSSChannelConfig.PRIMARY_L12;
                  nCutOffAngle = 12;//using Rover AT503 settings, Clear skyview
                  break;
                }
            }
          }
          else if (AlrinorAntennaConfiguration == AlrinorAntennaConfigType.AS10H)
          {
            switch (m_eSkyViewObs)
            {
              case SkyViewObstruction.severe:
                {
                  nChannelConfig = GNSSChannelConfig.PRIMARY_L1L25;
                  nCutOffAngle = 5;//using Rover AT503 settings, Office configuration (Low levels of Obstructions)
                  break;
                }

              case SkyViewObstruction.partial:
                {
                  nChannelConfig = GNSSChannelConfig.PRIMARY_GPS_L12_GLO_L1L25;
                  nCutOffAngle = 10;//using Rover AT503 settings, Field configuration (High levels of Obstructions)
                  break;
                }

              case SkyViewObstruction.clear:
                {
                  nChannelConfig = GNSSChannelConfig.PRIMARY_L12;
                  nCutOffAngle = 12;//using Rover AT503 settings, Clear skyview
                  break;
                }
            }
          }

          if (nChannelConfig != m_eChannelConfiguration)
          {
            SetChannelConfiguration(nChannelConfig);
          }
        }

        SetCutOffAngle(nCutOffAngle);

        // VENUS8 turns the PDP filter on for severe or partial obstruction and off otherwise.
        // Other sensors only turn it on for a choke-ring rover antenna and otherwise leave it as
        // it is.
        if (m_eSensorType == GNSSSensorType.VENUS8)
        {
          SetPDPFilter(m_eSkyViewObs == SkyViewObstruction.severe || m_eSkyViewObs == SkyViewObstruction.partial);
        }
        else if (m_RoverAntenna != null && m_RoverAntenna.Type == GNSSAntennaType.CHOKE_RING)
        {
          SetPDPFilter(true);
        }
      }
      catch
      {
        // Brings m_eSkyViewObs back in line with what the receiver still uses, since some of the
        // new settings may not have been applied.
        ResetSkyViewConfiguration();
        throw;
      }
    }

    /// <summary>
    /// Maps the current channel configuration and cut-off angle back to an obstruction level, the
    /// inverse of the table in SetSkyViewConfiguration. For example, AS10H with
    /// PRIMARY_GPS_L12_GLO_L1L25 and 10 gives partial. Combinations outside the table, other
    /// antenna configurations and non-VENUS8 sensors leave m_eSkyViewObs unchanged.
    /// </summary>
    private void ResetSkyViewConfiguration()
    {
      if (m_eSensorType == GNSSSensorType.VENUS8)
      {
        double nCutOffAngle = CutOffAngle;
        GNSSChannelConfig nChannelConfig = ChannelConfiguration;

        if (AlrinorAntennaConfiguration == AlrinorAntennaConfigType.AS10)
        {
          if (nChannelConfig == GNSSChannelConfig.PRIMARY_L12 && nCutOffAngle == 5)
          {
            m_eSkyViewObs = SkyViewObstruction.severe;
          }
          else if (nChannelConfig == GNSSChannelConfig.PRIMARY_L12 && nCutOffAngle == 10)
          {
            m_eSkyViewObs = SkyViewObstruction.partial;
          }
          else if (nChannelConfig == GNSSChannelConfig.PRIMARY_L12 && nCutOffAngle == 12)
          {
            m_eSkyViewObs = SkyViewObstruction.clear;
          }
        }
        else if (AlrinorAntennaConfiguration == AlrinorAntennaConfigType.AS10H)
        {
          //configType = AS10H_INTERN
          if (nChannelConfig == GNSSChannelConfig.PRIMARY_L1L25 && nCutOffAngle == 5)
          {
            m_eSkyViewObs = SkyViewObstruction.severe;
          }
          //configType = AS10H_INTERN
          else if (nChannelConfig == GNSSChannelConfig.PRIMARY_GPS_L12_GLO_L1L25 && nCutOffAngle == 10)
          {
            m_eSkyViewObs = SkyViewObstruction.partial;
          }
          //configType = AS10H_INTERN
          else if (nChannelConfig == GNSSChannelConfig.PRIMARY_L12 && nCutOffAngle == 12)
          {
            m_eSkyViewObs = SkyViewObstruction.clear;
          }
        }
      }
    }

    /// <summary>
    /// Places the second port's log file next to the first port's and names it after the second
    /// port. Example: Logfile "C:\log\gps.com1.log" and port "COM2:" give "C:\log\gps.com2.log".
    /// The port name loses a trailing ':' and is lowercased, and "p2" is used when the port has no
    /// name. Nothing happens without a Logfile or a second port.
    /// </summary>
    private void ModifyLogfileNamePort2()
    {
      string strLogFileName = Logfile;
      if (string.IsNullOrEmpty(strLogFileName))
      {
        return;
      }

      if (m_ComPort2 != null)
      {
        string strPort = null;
        if (m_ComPort2 is ISerialPort)
        {
          strPort = (m_ComPort2 as ISerialPort).PortName;
        }
        else
        {
          strPort = m_ComPort2.PortName;
        }

        if (string.IsNullOrEmpty(strPort))
        {
          strPort = "p2"; //default name
        }
        else
        {
          int nOffset = strPort.EndsWith(":") ? 1 : 0;
          strPort = string.Format("{0}", strPort.Substring(0, strPort.Length - nOffset)).ToLower();
        }

        // The base name ends at the first '.' after the last backslash. Without a backslash the
        // whole name is kept, so "gps.log" becomes "gps.log.com2.log".
        int n = strLogFileName.LastIndexOf('\\');
        if (n >= 0)
        {
          int m = strLogFileName.Substring(n).IndexOf(".");
          if (m >= 0)
          {
            strLogFileName = strLogFileName.Substring(0, n + m);
          }
        }

        m_ComPort2.Logfile = strLogFileName + string.Format(".{0}.log", strPort);
      }
    }

    /// <summary>
    /// The getter returns COM1's log file once that port exists, otherwise the stored value. The
    /// setter always stores the value but passes only a non-empty one on to COM1.
    /// </summary>
    private string Logfile
    {
      get { return m_ComPort1 != null ? m_ComPort1.Logfile : m_strLogfile; }
      set
      {
        m_strLogfile = value;

        if (m_ComPort1 != null && !string.IsNullOrEmpty(m_strLogfile))
        {
          m_ComPort1.Logfile = m_strLogfile;
        }
      }
    }

    /// <summary>
    /// Sends the MODEL command with a 500 ms wait. Throws if there is no reply or if the reply
    /// lacks the OK tag, which is matched without regard to case.
    /// </summary>
    private void SetAntennaModel(string modelName)
    {
      string strCmd = "MODEL " + modelName;
      string strAnswer = SendCommand(strCmd, 500);
      if (string.IsNullOrEmpty(strAnswer))
      {
        throw new Exception("no response");
      }
      if (strAnswer.IndexOf(c_strOkTag, StringComparison.OrdinalIgnoreCase) < 0)
      {
        throw new Exception("error while setting model");
      }
    }
    #endregion

    #endregion

    #region Public Methods

    #region Public

    /// <summary>
    /// Removes each authorization code from GetAllAuthCodes, one command per code with a 1 s reply
    /// wait and a 100 ms pause between codes. The serial handler stays detached for the whole loop
    /// and is reattached only if it was attached before.
    /// </summary>
    public void DeleteAuthKeys()
    {
      bool bWasDataReceivedEventAttached = (m_evhSerialDataReceived != null);

      if (bWasDataReceivedEventAttached)
      {
        DetachDataReceivedEvents();
      }

      string[] arrAuthCodes = GetAllAuthCodes();

      string strCmd = "AUTH REMOVE ";
      foreach (var strAuthCode in arrAuthCodes)
      {
        // Each code needs at least six comma-separated fields; the sixth is only logged.
        var strFeature = strAuthCode.Split(',')[5];
        log.Debug("model: " + strFeature);
        log.Debug("Response: " + SendCommand(strCmd + strAuthCode, 1000));
        Thread.Sleep(100);
      }

      if (bWasDataReceivedEventAttached)
      {
        AttachDataReceivedEvents();
      }
    }

    #endregion

    #region internal
    /// <summary>
    /// Sends a command and waits up to nTimeout ms for its reply through ReceiveResponse, returning
    /// "" on timeout or error. The serial handler is detached during the exchange so it cannot
    /// consume the reply. Input already buffered is discarded first so an older message is not
    /// taken as the answer.
    /// </summary>
    public string SendCommand(string strCommand, int nTimeout)
    {
      string strResult = "";

      bool bWasSerialDataReceivedEventAttached = (m_evhSerialDataReceived != null);

      try
      {
        if (bWasSerialDataReceivedEventAttached)
        {
          DetachDataReceivedEvents();
        }

        m_ComPort1.DiscardInBuffer();

        m_ComPort1.WriteLine(strCommand);

        log.Debug("SendCommand: " + strCommand);

        strResult = ReceiveResponse(nTimeout);
      }
      catch (Exception ex)
      {
        log.Debug(ex.Message, ex);
      }
      finally
      {
        // Runs in finally so the handler is reattached even when the write or the read throws.
        if (bWasSerialDataReceivedEventAttached)
        {
          AttachDataReceivedEvents();
        }
      }

      return strResult;
    }

    /// <summary>
    /// Writes the command without waiting and without detaching the handler, so any reply goes to
    /// the attached handler or to a later read. Write errors are swallowed.
    /// </summary>
    public void SendCommand(string strCommand)
    {
      try
      {
        m_ComPort1.WriteLine(strCommand);

        log.Debug("SendCommand: " + strCommand);
      }
      catch (Exception)
      {
        ;
      }
    }

    /// <summary>
    /// Returns true when the OK tag appears anywhere in the reply. Otherwise strErrorMsg gets the
    /// text after the first error tag, with trailing CR and LF removed, or stays "" if there is no
    /// error tag. Null or empty replies return false. The tag search is case-sensitive, unlike in
    /// SetAntennaModel.
    /// </summary>
    public bool CheckResponse(string strAnswer, out string strErrorMsg)
    {
      strErrorMsg = "";
      if (strAnswer == null || strAnswer.Length == 0)
      {
        return false;
      }

      if (strAnswer.IndexOf(c_strOkTag) >= 0)
      {
        return true;
      }

      int p = strAnswer.IndexOf(c_strErrorTag);
      if (p >= 0)
      {
        strErrorMsg = strAnswer.Substring(p + c_strErrorTag.Length);
        strErrorMsg = strErrorMsg.TrimEnd(new char[] { '\r', '\n' });
      }

      return false;

    }

    /// <summary>
    /// Requests one binary version log on Port and parses it, returning null on any failure. The
    /// port is opened if it was closed and closed again afterwards. Its read timeout is set to
    /// COMMAND_RESPONSE_TIMEOUT for the wait and then restored.
    /// </summary>
    public GNSS.NovatelVersionMessage QueryVersion(IVirtualPort Port)
    {
      bool bWasOpen = false;
      NovatelVersionMessage ver = null;

      int? nInitialTimeout = null;
      try
      {
        bWasOpen = Port.IsOpen;
        if (!bWasOpen)
        {
          Port.Open();
        }

        byte[] byBuf = null;

        //set VERSIONB mode
        Port.DiscardInBuffer();
        Port.WriteLine("log versionb once");

        nInitialTimeout = Port.ReadTimeout;
        int nTimeout = COMMAND_RESPONSE_TIMEOUT;
        if (nInitialTimeout != nTimeout)
          Port.ReadTimeout = nTimeout;

        ReceiveBinaryMessage(Port, (UInt16)NovatelMessageID.NOVATELMSG_ID_VERSION, nTimeout, out byBuf);

        NovatelMessage msg = null;
        NovatelBinaryMsgFormat.Read(byBuf, out msg);

        ver = msg as NovatelVersionMessage;
      }
      catch (Exception ex)
      {
        log.Debug("QueryVersion Exception:" + ex.Message);
      }
      finally
      {
        try
        {
          // nInitialTimeout is still null when an exception came before it was read, and then the
          // timeout was never changed.
          if (nInitialTimeout != null && nInitialTimeout.Value != Port.ReadTimeout)
          {
            Port.ReadTimeout = nInitialTimeout.Value;
          }

          if (!bWasOpen)
          {
            Port.Close();
          }
        }
        catch
        { }
      }

      return ver;
    }

    /// <summary>
    /// Derives the antenna code from the version reply, or NONE if anything fails. Because the port
    /// is opened here first, QueryVersion finds it open and leaves the closing to this method.
    /// </summary>
    internal GNSSAntennaCode QueryConnectedAntenna(IVirtualPort Port)
    {
      bool bWasOpen = Port.IsOpen;
      GNSSAntennaCode antennaCode = GNSSAntennaCode.NONE;
      try
      {
        if (!bWasOpen)
        {
          Port.Open();
        }

        antennaCode = GetAntennaCodeFromVersion(QueryVersion(Port));
      }
      catch
      {

      }
      finally
      {
        try
        {
          if (!bWasOpen)
          {
            Port.Close();
          }
        }
        catch { }
      }

      return antennaCode;
    }

    /// <summary>
    /// True only when every bit of eOption is set in m_eOptions, so a value that combines two
    /// options needs both.
    /// </summary>
    internal bool CheckOption(Options eOption)
    {
      return (m_eOptions & eOption) == eOption;
    }

    /// <summary>
    /// Only NORMAL, EVALUATION and DEVELOPER count as licensed.
    /// </summary>
    internal bool CheckLicense()
    {
      return (m_eLicenseType == LicenseType.NORMAL || m_eLicenseType == LicenseType.EVALUATION || m_eLicenseType == LicenseType.DEVELOPER);
    }

    #region GPS Switch:
    /// <summary>
    /// Only FLARE sensors are queried, by comparing the device service's GpsPower text to "enabled"
    /// without regard to case. Other sensors, and FLARE without a service, report true; a failing
    /// query reports false.
    /// </summary>
    private bool IsGpsON()
    {
      bool bSuccess = true;
      if (m_eSensorType == GNSSSensorType.FLARE)
      {
        try
        {
          if (m_deviceService != null)
          {
            bSuccess = (String.Compare(m_deviceService.GpsPower, "enabled", true) == 0);
          }
        }
        catch (Exception ex)
        {
          bSuccess = false;
          log.Error(null, ex);
        }
      }
      return bSuccess;
    }

    /// <summary>
    /// On FLARE, switches GPS power through the device service and returns true only if SetGpsPower
    /// did not throw; without a service it returns false. Other sensors are not touched and report
    /// true.
    /// </summary>
    private bool SetPowerStatus(bool bSwitchON)
    {
      bool bSuccess = true;
      if (m_eSensorType == GNSSSensorType.FLARE)
      {
        bSuccess = false;
        try
        {
          if (m_deviceService != null)
          {
            log.Debug("GpsPower: " + m_deviceService.GpsPower);
            log.Debug("Set GPS Power ON: " + bSwitchON);
            m_deviceService.SetGpsPower(bSwitchON);
            bSuccess = true;

            log.Debug("GpsPower: " + m_deviceService.GpsPower);
          }
        }
        catch (Exception ex)
        {
          log.Error(ex);
        }
      }

      return bSuccess;
    }
    #endregion

    #region System Timer
    /// <summary>
    /// Passes one shared timestamp to the positioning subsystem and then to the satellite info
    /// subsystem. An exception in the first skips the second, and no exception leaves the callback.
    /// </summary>
    private void OnSystemTimer(object state)
    {
      try
      {
        DateTime tmNow = DateTime.Now;

        GNSSPositioningSystem_OnSystemTimer(tmNow);

        GNSSSatelliteInfoSystem_OnSystemTimer(tmNow);
      }
      catch
      { }
    }
    #endregion

    /// <summary>
    /// Checks the sync event without blocking; a missing event lets reading continue.
    /// </summary>
    private bool CanProceed()
    {
      return (m_SerialDataReceivedSyncEvent == null) ||
        m_SerialDataReceivedSyncEvent.WaitOne(0);
    }

    /// <summary>
    /// Reads one message per DataReceived event from COM1. Bytes are read singly until the binary
    /// sync bytes or an NMEA header fully match, with 1 s allowed in total. An NMEA sentence is
    /// completed with ReadLine and passed to OnNMEAMessage; a binary message is read to its full
    /// length and passed to OnBinaryMessage. Whenever CanProceed turns false the handler returns,
    /// leaving the remaining bytes to the synchronous reader.
    /// </summary>
    unsafe private void OnSerialDataReceived(object sender, SerialDataReceivedEventArgs e)
    {
      try
      {
        int nIndex = 0;
        int nCount = 0;
        bool bTimeout = false;

        bool[] bHeaderFound = { false, false };
        int[] nHeaderLength = { s_byHeaderBin.Length, s_strHeaderNMEA.Length };

        long StartTickCount = SysUtil.GetTickCount();
        byte by = 0;

        while (!bTimeout)
        {
          by = 0;
          bool bSuccess = false;
          try
          {
            if (!CanProceed())
            {
              return;
            }

            by = (byte)m_ComPort1.ReadByte();
            bSuccess = true;
          }
          catch (Exception)
          {
          }

          long EndTickCount0 = SysUtil.GetTickCount() + 1;
          long tickdiff0 = (EndTickCount0 >= StartTickCount) ? EndTickCount0 - StartTickCount : EndTickCount0 + (System.Int32.MaxValue - StartTickCount);
          if (tickdiff0 >= 1000L)
          {
            bTimeout = true;
            break;
          }

          if (bSuccess)
          {
            // The first byte decides which header is being matched. Later NMEA positions accept
            // the byte of either NMEA header string.
            if (nCount == 0)
            {
              if (by == s_byHeaderBin[0])
              {
                bHeaderFound[0] = true;
                nCount++;
              }
              else if (by == s_strHeaderNMEA[0])
              {
                bHeaderFound[1] = true;
                nCount++;
              }
            }
            else
            {
              if ((bHeaderFound[0] && by == s_byHeaderBin[nCount]) ||
                  (bHeaderFound[1] && (by == s_strHeaderNMEA[nCount] || by == s_strHeaderNMEA2[nCount])))
              {
                nCount++;
                if (bHeaderFound[0] && nCount >= nHeaderLength[0])
                {
                  break;
                }
                else if (bHeaderFound[1] && nCount >= nHeaderLength[1])
                {
                  break;
                }
              }
              else
              {
                // A mismatch clears both candidates and restarts, and the byte that broke the
                // match is not itself checked as a new header start.
                bHeaderFound[0] = false;
                bHeaderFound[1] = false;

                nCount = 0; //wait for next start of message
              }
            }

            m_byBuffer1[nIndex++] = by;
          }
        }

        bool bError = false;
        if (bTimeout)
        {
          bError = true;
          log.Error("binary message retrieval timed out: (" + this.GetType().Name + "::OnSerialDataReceived)");
        }

        if (bError)
        {
          return;
        }
        else if (!CanProceed())
        {
          return;
        }
        else if (bHeaderFound[1])
        {
          // The last header byte read decides which of the two NMEA headers is put back in front
          // of the rest of the line.
          OnNMEAMessage(((by == 'G' ? s_strHeaderNMEA : s_strHeaderNMEA2)) + m_ComPort1.ReadLine());
        }
        else if (bHeaderFound[0])
        {
          // The sync bytes are copied back to offset 0 so the message is rebuilt from its start,
          // with the header length byte stored right after them.
          nIndex = 0; //header read - start reading from buffer begin

          for (nIndex = 0; nIndex < s_byHeaderBin.Length; nIndex++)
          {
            m_byBuffer1[nIndex] = s_byHeaderBin[nIndex];
          }

          //Length of the header: byte value
          by = (byte)m_ComPort1.ReadByte();
          m_byBuffer1[nIndex++] = by;

          bTimeout = false;

          // The header length byte starts the total; at index 10 the data length from bytes 8 and
          // 9 and 4 CRC bytes are added. Example: 20 and 100 give 124. Reading also stops at
          // MSG_BUFFER_SIZE.
          ushort TotalMsgLength = by;
          StartTickCount = SysUtil.GetTickCount();

          while (!bTimeout && nIndex < TotalMsgLength && nIndex < MSG_BUFFER_SIZE)
          {
            bool bSuccess = false;
            try
            {
              if (!CanProceed())
              {
                return;
              }
              by = (byte)m_ComPort1.ReadByte();
              bSuccess = true;
            }
            catch (Exception)
            {
            }

            long EndTickCount1 = SysUtil.GetTickCount() + 1;
            long tickdiff1 = (EndTickCount1 >= StartTickCount) ? EndTickCount1 - StartTickCount : EndTickCount1 + (System.Int32.MaxValue - StartTickCount);
            if (tickdiff1 >= 1000L)
            {
              bTimeout = true;
              break;
            }

            if (bSuccess)
            {
              m_byBuffer1[nIndex++] = by;

              if (nIndex == 10)
              {
                //Contains message data length
                fixed (byte* pTemp = &m_byBuffer1[8])
                {
                  TotalMsgLength += *((UInt16*)pTemp);
                }
                TotalMsgLength += 4; //length of the CRC
              }
            }
          }

          // A message cut off at MSG_BUFFER_SIZE ends with nIndex below TotalMsgLength, so it is
          // reported as invalid and not passed on.
          if (TotalMsgLength > 0 && nIndex == TotalMsgLength)
          {
            byte[] recvdMsg = new byte[TotalMsgLength];
            Array.Copy(m_byBuffer1, recvdMsg, TotalMsgLength);
            OnBinaryMessage(recvdMsg);
          }
          else if (bTimeout)
          {
            log.Error("binary message retrieval timed out: (" + this.GetType().Name + "::OnSerialDataReceived)");
          }
          else
          {
            log.Error("invalid binary message received: (" + this.GetType().Name + "::OnSerialDataReceived)");

            string strError = string.Format("Data[{0}/{1}]: ", TotalMsgLength, nIndex);
            if (nIndex > 0)
            {
              byte[] byStr2 = System.Text.Encoding.Convert(System.Text.Encoding.ASCII, System.Text.Encoding.Unicode, m_byBuffer1, 0, nIndex);
              strError += new string(System.Text.Encoding.Unicode.GetChars(byStr2));
            }
          }
        }
        else
        {
          log.Error("unkown or invalid serial data format received (" + this.GetType().Name + "::OnSerialDataReceived)");

          string strError = "Data: ";
          if (nIndex > 0)
          {
            byte[] byStr2 = System.Text.Encoding.Convert(System.Text.Encoding.ASCII, System.Text.Encoding.Unicode, m_byBuffer1, 0, nIndex);
            strError += new string(System.Text.Encoding.Unicode.GetChars(byStr2));
          }
        }
      }
      catch (Exception ex)
      {
        log.Error("Exception in OnSerialDataReceived: " + ex.Message);
      }
    }

    /// <summary>
    /// Sets up the receiver's output logs and tracking settings with a series of commands, most of
    /// which wait up to COMMAND_RESPONSE_TIMEOUT. VENUS8 gets a status-change log, and other
    /// sensors get satellite, code and interface settings. Both then get the common dynamics, SBAS,
    /// DOP, position and NMEA talker settings.
    /// </summary>
    private void SetupDataLogs()
    {
      if (m_eSensorType == GNSSSensorType.VENUS8)
      {
        SendCommand("statusconfig set status 0x20", COMMAND_RESPONSE_TIMEOUT); //set bit 20 to TRUE (settings changes)
        SendCommand("statusconfig clear status 0x20", COMMAND_RESPONSE_TIMEOUT); //set bit 20 to FALSE (settings have changed)

        SendCommand("log rxstatusb onchanged", COMMAND_RESPONSE_TIMEOUT); //ask for rxstatus when one CHANGE in the status bits is detected
      }
      else
      {
        SendCommand("log bestsatsb ontime 1", COMMAND_RESPONSE_TIMEOUT);
        SendCommand("forcegpsl2code p", COMMAND_RESPONSE_TIMEOUT);
        SendCommand("forceglol2code p", COMMAND_RESPONSE_TIMEOUT);
        SendCommand("rtktrackingcontrol auto", COMMAND_RESPONSE_TIMEOUT);

        if (m_eSensorType == GNSSSensorType.egpsBT || m_eSensorType == GNSSSensorType.RS10_MANUAL)
        {
          SendCommand("interfacemode usb1 generic novatel", COMMAND_RESPONSE_TIMEOUT);
        }

        if (m_Version != null && m_Version.strHardwareVersion.IndexOf("OEM7") >= 0)
        {
          // Uses the overload that does not wait for a reply. The invariant culture keeps the
          // command "undulation egm96 0.000" whatever the local decimal separator.
          SendCommand(string.Format(CultureInfo.InvariantCulture, "undulation egm96 {0:0.000}", 0.000));
        }
      }

      SendCommand("dynamics air", COMMAND_RESPONSE_TIMEOUT);

      SendCommand("sbascontrol disable auto 0 none", COMMAND_RESPONSE_TIMEOUT);

      SendCommand("log psrdopb ontime 1", COMMAND_RESPONSE_TIMEOUT);
      SendCommand("log bestposb ontime 1", COMMAND_RESPONSE_TIMEOUT);

      // Only a GPS-only setting gets the fixed talker; any combination that includes other systems
      // uses auto.
      if (SupportedSatelliteSystems == GNSSSystemFlag.GPS)
      {
        SendCommand("nmeatalker gp", COMMAND_RESPONSE_TIMEOUT);
      }
      else
      {
        SendCommand("nmeatalker auto", COMMAND_RESPONSE_TIMEOUT);
      }

      try
      {
        // Optional command file under the application data folder. Each non-blank line is sent
        // with a 4 s wait, and its reply is checked but not acted on. A missing file or a read
        // error skips this step.
        string strNovatelConfigLogFile = string.Format("{0}Alrinor Geosystems{1}Renvirio{1}Logging{1}", SysUtil.ApplicationDataFolder, m_strDirSep);
        strNovatelConfigLogFile += c_strNovatelConfigLogFile;
        if (System.IO.File.Exists(strNovatelConfigLogFile))
        {
          using (StreamReader sr = new StreamReader(strNovatelConfigLogFile))
          {
            string cmd = null;
            while ((cmd = sr.ReadLine()) != null)
            {
              if (cmd == null || cmd.Trim().Length == 0)
              {
                continue;
              }

              string strAnswer;
              CheckResponse(SendCommand(cmd, 4000), out strAnswer);
            }
          }
        }
      }
      catch
      {
        ;
      }

      // Sent last so that every setting above, including the file's commands, is saved.
      SendCommand("saveconfig", COMMAND_RESPONSE_TIMEOUT);
    }

    /// <summary>
    /// Stores the license data read later by CheckOption and CheckLicense; nothing is validated
    /// here.
    /// </summary>
    public void SetLicense(ProductType eProductType, LicenseType eLicenseType, Options eOptions, DateTime dtExpirationDate)
    {
      m_eOptions = eOptions;
      m_eProductType = eProductType;
      m_eLicenseType = eLicenseType;
      m_dtExpirationDate = dtExpirationDate;
    }
    #endregion

    #endregion
  }
  #endregion
}
