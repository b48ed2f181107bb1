/*
 * Declares COM-visible contracts for a Disto survey engine: a client address interface, setup
 * enums and setting IDs, the engine's search and setup API, its event interface and its
 * window-based UI calls. Each carries a fixed Guid, so COM sees the same identity for it every
 * time.
 */
using System;
using System.Runtime.InteropServices;
using System.Net;

using ALRINOR.Renvirio.SurveyDevices;
using ALRINOR.Renvirio.Geometry;
using ALRINOR.Renvirio.SpatialReferences;
using ALRINOR.Renvirio.SurveyComputations;
using ALRINOR.Renvirio.GNSS;

namespace ALRINOR.Renvirio
{
  /// <summary>
  /// Holds a client's IP address and its MAC address as text.
  /// </summary>
  [Guid("50679233-6011-4703-b582-5b1cee30b748")]
  public interface IClient
  {
    IPAddress IpAddress
    {
      get;
      set;
    }
    string MacAdress
    {
      get;
      set;
    }
  }
}

namespace ALRINOR.Renvirio.Disto
{
  [ComVisibleAttribute(true), GuidAttribute("F8965BDC-5DC4-41AA-ABBB-D5E17B2E16C1")]
  public enum DistoSetupConfig
  {
    DistoOnLeftSide,  //<- wird 0
    DistoOnRightSide, //<- wird 1
  }

  [ComVisibleAttribute(true), GuidAttribute("257DD03E-E720-43C4-9FA0-55761512017B")]
  public enum DistoSetupType
  {
    Pole,    //<- wird 0
    Tripod,  //<- wird 1
  }

  [ComVisibleAttribute(true), GuidAttribute("EEE782E0-13AF-4e00-A957-895C37D7F2D3")]
  public enum DistoSurveyEngineSettingIDs
  {
    /// <summary>
    /// The later IDs follow on from 20000 by implicit increment, so inserting a member before
    /// InstrumentHeight would change the numbers COM clients rely on.
    /// </summary>
    SetupType = 20000,                              //20000
    SetupConfiguration,                             //20001
    InstrumentHeight                                //20002
  }


  /// <summary>
  /// SurveyEngine for tachymeter survey
  /// </summary>
  [ComVisible(true), Guid("506A9F6E-1EB2-4A9F-BB89-DB081A29C7C4"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
  public interface ISurveyEngineDisto
  {
    ITPSSetup Setup { get;  set; }

    //Instrument Height of survey instrument (Tripod height of Disto + Height reflector to contact point);	
    double InstrumentHeight { get;  set; }
    DistoSetupType SetupType { get;  set; }
    DistoSetupConfig SetupConfiguration { get;  set; }

    void StartSearch();
    void StopSearch();

    void SetupCompleted();

    void SetupCreate();
    bool IsSetupCompleted();

    //create setup on knwon Point
    void CreateSetupOnKnownPoint(IPoint KnownPoint, double dAziOfRenvirio);
    /// <summary>
    /// Counterpart of CreateSetupOnKnownPoint that takes a GNSS position in place of a point, with
    /// the same azimuth argument.
    /// </summary>
    void CreateSetupOnGPSPosition(IGNSSPosition RenvirioPosition, double dAziOfRenvirio);
  }

  [ComVisible(true), Guid("89C915CA-30F0-4B16-8F04-D697D4E0125D"),
        InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
  public interface ISurveyEngineDistoEvents
  {
    /// <summary>
    /// The handler delegate types come from SurveyEngineDistoEvents, so the event signatures are
    /// set there.
    /// </summary>
    event SurveyEngineDistoEvents.OnSearchCompletedEventHandler OnSearchCompleted;
    event SurveyEngineDistoEvents.OnNewDeviceFoundEventHandler OnNewDeviceFound;
    event SurveyEngineDistoEvents.OnSetupCompletedEventHandler OnSetupCompleted;
    event SurveyEngineDistoEvents.OnSetupCreateEventHandler OnCreatingNewSetup;
    event SurveyEngineDistoEvents.OnPointMeasuredEventHandler OnPointMeasured;
  }

  [ComVisible(true), Guid("0C884187-40F9-48e4-A573-5338753265AC"),
    InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
  public interface ISurveyEngineDistoUI : ISurveyEngineUI
  {
    /// <summary>
    /// Each UI call takes a native window handle as IntPtr, so COM and native callers pass in their
    /// own window.
    /// </summary>
    void ActivateDevice(IntPtr hwnd);

    void ShowSetupWizard(IntPtr hwnd);

    void ShowSetupInfoDialog(IntPtr hwnd);
  }
}
