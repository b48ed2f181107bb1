/*
 * Shows the connected GNSS receiver's state in a status bar view: satellite counts per
 * constellation, the antenna in use, the solution type, the position accuracy and the correction
 * link. Engine, device and profile events write shared fields such as the solution type, satellite
 * counts and link flag, and then call the Update methods. Each Update method reads those fields
 * and posts its view changes to the UI thread. Three System.Timers timers run on pool threads: one
 * steps through the constellations every five seconds, and the other two make the position and
 * correction icons blink. Device event subscriptions are kept in step with m_SurveyDevice: they
 * are removed before the device is replaced and after it disconnects.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.App;
using System.Reflection;
using log4net;
using System.Collections.Generic;
using ALRINOR.Renvirio;
using ALRINOR.Renvirio.Framework;
using ALRINOR.Renvirio.SurveyEngines;

using ALRINOR.Renvirio.GNSS.Devices;
using ALRINOR.Renvirio.GNSS.Realtime;
using System.Timers;
 
namespace ALRINOR.Renvirio.GNSS
{
  /// <summary>
  /// The view must be hosted in an Activity, because every UI change is posted through
  /// ((Activity)Context).RunOnUiThread.
  /// </summary>
  public class SurveyStatusbarView : RelativeLayout
  {
    //Constructor
    public SurveyStatusbarView(Context context) : base(context) { Initialize(context); } 
    public SurveyStatusbarView(Context context, IAttributeSet attrs) : base(context, attrs) { Initialize(context); }

    /// <summary>
    /// Clearing m_UnitSettings makes the next DistanceUnit read fetch the settings again and hook
    /// their change event again. The correction icon is then redrawn for the current profile.
    /// </summary>
    public void OnSettingsChanged() { m_UnitSettings = null; UpdateRTKProvider(GNSSMeasurementEngine.ProfileManager.CurrentProfile.Type); GNSSMeasurementEngine.ProfileManager.OnCurrentProfileChanged -= RealtimeProfileManager_OnCurrentProfileChanged; GNSSMeasurementEngine.ProfileManager.OnCurrentProfileChanged += RealtimeProfileManager_OnCurrentProfileChanged; }

    /// <summary>
    /// The two helpers convert between pixels and density-independent pixels using the system
    /// display density. For example, at density 2, dp2px(26) gives 52 and px2dp(52) gives 26. Both
    /// truncate toward zero.
    /// </summary>
    int px2dp(int px) { return (int)((float)px / Android.Content.Res.Resources.System.DisplayMetrics.Density); }
    int dp2px(int dp) { return (int)((float)dp * Android.Content.Res.Resources.System.DisplayMetrics.Density); }
    
    /// <summary>
    /// Loads the unit settings lazily on first read and attaches a handler at the same time. When
    /// the length unit changes to a non-null value, the handler redraws the accuracy in the new
    /// unit from the device's StdDevPosition.
    /// </summary>
    UnitSettings DistanceUnit
    {
      get
      {
        if (m_UnitSettings == null)
        {
          m_UnitSettings = (UnitSettings)RenvirioApp.GetInstance().SystemSettings.Get(UnitSettings.Name);
          m_UnitSettings.OnPropertyChanged += (prop) =>
          {
            try
            {
              if (prop.Name == PropertySet.GetPropertyName((UnitSettings x) => x.UnitOfLength))
              {
                if (prop.Value != null)
                {
                  // The handler can fire when no positioning device is present, so the 'as' cast
                  // plus null check skips the redraw in that case.
                  IGNSSPositioningSystem gnssDevice = m_SurveyDevice as IGNSSPositioningSystem;

                  if (gnssDevice != null)
                    UpdatePositionAccuracy(gnssDevice.StdDevPosition);
                }
              }
            }
            catch (Exception ex)
            {
              log.Error(ex);
            }
          };
        }

        return (m_UnitSettings);
      }
    }

    /// <summary>
    /// Inflates the layout, hooks engine and device events, and then draws the initial state. Live
    /// values such as the solution type and the accuracy are read only when the device is already
    /// connected. Any exception is logged, so a partly built bar can remain.
    /// </summary>
    void Initialize(Context context)
    {
      try
      {
        LayoutInflater inflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
        // Passing true attaches the inflated children to this layout, which lets the FindViewById
        // calls below and in the Update methods find them.
        inflater.Inflate(SurveyEngines.Resource.Layout.survey_statusbar, this, true);

        m_ivPosType = FindViewById<ImageView>(SurveyEngines.Resource.Id.ivSolutionType);
        m_ivRTKType = FindViewById<ImageView>(SurveyEngines.Resource.Id.ivRTKConnectionType);

        m_SurveyEngine = GNSSSurveyEngine.GetInstance();
        m_SurveyDevice = m_SurveyEngine.Device;

        ((ISurveyEngineEvents)m_SurveyEngine).OnSurveyDeviceChanged += OnSurveyDeviceChanged;

        // These engine-level subscriptions are made whatever the device is, so the link flag and
        // profile icon stay current across device changes.
        GNSSMeasurementEngine.ProfileManager.OnCurrentProfileChanged += RealtimeProfileManager_OnCurrentProfileChanged;
        GNSSMeasurementEngine.OnRTKConnected += GNSSMeasurementEngine_OnRTKConnected; 
        GNSSMeasurementEngine.OnRTKDisconnected += GNSSMeasurementEngine_OnRTKDisconnected;     

        if (m_SurveyDevice != null)
        {
          ISurveyDeviceEvents surveyDeviceEvents = m_SurveyDevice as ISurveyDeviceEvents;

          if (surveyDeviceEvents != null)
          {
            surveyDeviceEvents.OnConnected += OnSurveyDeviceConnected;
            surveyDeviceEvents.OnDisconnected += OnSurveyDeviceDisconnected;
          }
          
          // Without a connection the fields stay at their defaults, Undetermined and null counts,
          // so the Update calls below draw the disconnected, grayed state.
          if (m_SurveyDevice.IsConnected())
          {
            StartSatelliteTimer();

            ConnectSurveyDeviceEvents(m_SurveyDevice);

            IGNSSPositioningSystem gnssDevice = (IGNSSPositioningSystem)m_SurveyDevice;

            m_eGnssSolutionType = gnssDevice.PositionType;
            UpdatePositionAccuracy(gnssDevice.StdDevPosition);
          }

          UpdateSatellites();
          UpdateAntennaType();
          UpdatePositionType();

          // The correction icon is drawn here only when a device exists. Otherwise it first
          // appears on a later profile change.
          UpdateRTKProvider(GNSSMeasurementEngine.ProfileManager.CurrentProfile.Type);
        }
      }
      catch (Exception e)
      {
        log.Error(e);
      }
    }

    /// <summary>
    /// The Start methods do nothing if their timer already exists, so repeated events never stack
    /// timers. The blink phase is reset, so the first tick paints the icon with the clear filter.
    /// </summary>
    void StartPositionTimer()
    {
      if (m_PositionTimer != null)
        return;

      m_bShowPosIcon = false;
      m_PositionTimer = new System.Timers.Timer(500);
      m_PositionTimer.Elapsed += OnPositionUpdateTimerElapsed;
      m_PositionTimer.Start();
    }

    /// <summary>
    /// Fires every 5000 ms to move the satellite count on to the next constellation.
    /// </summary>
    void StartSatelliteTimer()
    {
      if (m_SatelliteTimer != null)
        return;

      m_SatelliteTimer = new System.Timers.Timer(5000);
      m_SatelliteTimer.Elapsed += OnSatelliteUpdateTimerElapsed;
      m_SatelliteTimer.Start();
    }

    void StartRTKTimer()
    {
      if (m_RTKTimer != null)
        return;
      
      m_bShowRTKIcon = false;
      m_RTKTimer = new System.Timers.Timer(500);
      m_RTKTimer.Elapsed += OnRTKUpdateTimerElapsed;
      m_RTKTimer.Start();
    }

    /// <summary>
    /// Each Stop method sets its field to null. Elapsed ticks that are already queued check that
    /// field on the UI thread, so a late tick cannot repaint an icon after its timer is stopped.
    /// </summary>
    void StopPositionTimer()
    {
      if (m_PositionTimer == null)
        return;

      m_PositionTimer.Stop();
      m_PositionTimer = null;
    }

    void StopSatelliteTimer()
    {
      if (m_SatelliteTimer == null)
        return;
      
      m_SatelliteTimer.Stop();
      m_SatelliteTimer = null;
    }

    void StopRTKTimer()
    {
      if (m_RTKTimer == null)
        return;
      
      m_RTKTimer.Stop();
      m_RTKTimer = null;
    }

    /// <summary>
    /// Casts the device to each GNSS event interface and hooks antenna, position and satellite
    /// events. This must be paired with DisconnectSurveyDeviceEvents on the same instance, which
    /// the disconnect and device-change handlers do.
    /// </summary>
    void ConnectSurveyDeviceEvents(ISurveyDevice SurveyDevice)
    {
      if (SurveyDevice != null)
      {
        ((IGNSSDeviceEvents)SurveyDevice).OnRoverAntennaChanged += IGNSSDeviceEvents_OnRoverAntennaChanged;
        ((IGNSSPositioningSystemEvents)SurveyDevice).OnNewPosition += IGNSSPositioningSystemEvents_OnNewPosition;
        ((IGNSSPositioningSystemEvents)SurveyDevice).OnPositionLost += IGNSSPositioningSystemEvents_OnPositionLost;
        ((IGNSSPositioningSystemEvents)SurveyDevice).OnPositionTypeChanged += IGNSSPositioningSystemEvents_OnPositionTypeChanged;
        ((IGNSSSatelliteInfoSystemEvents)SurveyDevice).OnTrackedSatellitesChanged += IGNSSSatelliteInfoSystemEvents_OnTrackedSatellitesChanged;
      }
    }

    void DisconnectSurveyDeviceEvents(ISurveyDevice SurveyDevice)
    {
      if (SurveyDevice != null)
      {
        ((IGNSSDeviceEvents)SurveyDevice).OnRoverAntennaChanged -= IGNSSDeviceEvents_OnRoverAntennaChanged;
        ((IGNSSPositioningSystemEvents)SurveyDevice).OnNewPosition -= IGNSSPositioningSystemEvents_OnNewPosition;
        ((IGNSSPositioningSystemEvents)SurveyDevice).OnPositionLost -= IGNSSPositioningSystemEvents_OnPositionLost;
        ((IGNSSPositioningSystemEvents)SurveyDevice).OnPositionTypeChanged -= IGNSSPositioningSystemEvents_OnPositionTypeChanged;
        ((IGNSSSatelliteInfoSystemEvents)SurveyDevice).OnTrackedSatellitesChanged -= IGNSSSatelliteInfoSystemEvents_OnTrackedSatellitesChanged;
      }
    }

    /// <summary>
    /// Builds the per-constellation counts once per connection, then shows the entry at
    /// m_nIndexOfSatSysToDisplay in white or gray. The arrays stay null until a connected device is
    /// seen, and the disconnect handler resets them so the next connection builds them again.
    /// </summary>
    void UpdateSatellites()
    {
      string                      strNumSats;

      try
      {
        // The cache is rebuilt only when it is missing. After that, the counts change only through
        // OnTrackedSatellitesChanged.
        if (m_arrNumSats == null || m_lstSupportedSatelliteSystems == null)
        {
          if (m_SurveyDevice != null && m_SurveyDevice.IsConnected())
          {
            int                         nNumSats = 0;

            m_arrNumSats = new int[7];
            m_lstSupportedSatelliteSystems = new List<GNSSSystem>();
            m_nIndexOfSatSysToDisplay = 0;

            // Multi goes first, so index 0, the first entry shown after a rebuild, is the total.
            m_lstSupportedSatelliteSystems.Add(GNSSSystem.Multi);

            IGNSSSatelliteInfoSystem gnssSatDevice = m_SurveyDevice as IGNSSSatelliteInfoSystem;
            // Only constellations whose flag is set in SupportedSatelliteSystems are added to the
            // cycle and queried. GPS is always added.
            GNSSSystemFlag eSupportedSats = ((IGNSSDevice)m_SurveyDevice).SupportedSatelliteSystems;

            m_lstSupportedSatelliteSystems.Add(GNSSSystem.GPS);
            int nNumGPS = gnssSatDevice.QueryNumTrackedSatellites(GNSSSystem.GPS);
            m_arrNumSats[0] = nNumGPS < 0 ? 0 : nNumGPS;
            nNumSats += m_arrNumSats[0];

            if ((eSupportedSats & GNSSSystemFlag.Galileo) == GNSSSystemFlag.Galileo)
            {
              m_lstSupportedSatelliteSystems.Add(GNSSSystem.Galileo);
              int nNumGal = gnssSatDevice.QueryNumTrackedSatellites(GNSSSystem.Galileo);
              m_arrNumSats[2] = nNumGal < 0 ? 0 : nNumGal;
              nNumSats += m_arrNumSats[2];
            }

            if ((eSupportedSats & GNSSSystemFlag.GLONASS) == GNSSSystemFlag.GLONASS)
            {
              m_lstSupportedSatelliteSystems.Add(GNSSSystem.GLONASS);
              int nNumGLNS = gnssSatDevice.QueryNumTrackedSatellites(GNSSSystem.GLONASS);
              m_arrNumSats[3] = nNumGLNS < 0 ? 0 : nNumGLNS;
              nNumSats += m_arrNumSats[3];
            }

            if ((eSupportedSats & GNSSSystemFlag.BEIDOU) == GNSSSystemFlag.BEIDOU)
            {
              m_lstSupportedSatelliteSystems.Add(GNSSSystem.Beidou);
              int nNumBeidou = gnssSatDevice.QueryNumTrackedSatellites(GNSSSystem.Beidou);
              m_arrNumSats[4] = nNumBeidou < 0 ? 0 : nNumBeidou;
              nNumSats += m_arrNumSats[4];
            }

            if ((eSupportedSats & GNSSSystemFlag.QZSS) == GNSSSystemFlag.QZSS)
            {
              m_lstSupportedSatelliteSystems.Add(GNSSSystem.QZSS);
              int nNumQZSS = gnssSatDevice.QueryNumTrackedSatellites(GNSSSystem.QZSS);
              m_arrNumSats[5] = nNumQZSS < 0 ? 0 : nNumQZSS;
              nNumSats += m_arrNumSats[5];
            }

            // The Multi slot holds the sum of the queried counts, with negative replies counted as
            // zero. For example, GPS 8, GLONASS 6 and no Galileo gives 14.
            m_arrNumSats[(int)GNSSSystem.Multi - 1] = nNumSats;
          }
        }

        try
        {
          // This text stays shown while the counts are null or the index is out of range, for
          // example -1 after a disconnect.
          strNumSats = "Σ: -";

          if (m_arrNumSats != null && m_lstSupportedSatelliteSystems != null)
          {
            if (m_nIndexOfSatSysToDisplay >= 0 && m_nIndexOfSatSysToDisplay < m_lstSupportedSatelliteSystems.Count)
            {
              GNSSSystem eGNSSSystem = m_lstSupportedSatelliteSystems[m_nIndexOfSatSysToDisplay];
              // The label is the system character plus the count, right-aligned in two places. A
              // count of 7 shows as " 7", 12 as "12", and zero or less as "-".
              strNumSats = string.Format("{0}: {1}", AppUtilities.GetSatelliteSystemCharacter(eGNSSSystem), m_arrNumSats[(int)eGNSSSystem - 1] <= 0 ? "-" : string.Format("{0,2}", m_arrNumSats[(int)eGNSSSystem - 1]));
            }
          }

            ((Activity)this.Context).RunOnUiThread(() =>
            {
              try
              {
                TextView tvNumSats = this.FindViewById<TextView>(SurveyEngines.Resource.Id.tvSatCount);
                tvNumSats.Text = strNumSats;
                // White when connected, gray otherwise. The connection is read again on the UI
                // thread when the action runs.
                tvNumSats.SetTextColor(m_SurveyDevice.IsConnected() ? Color.White : Color.Gray);
            }
            catch (Exception e)
            {
              log.Error(e);
            }
          });
        }
        catch (Exception e)
        {
          log.Error(e);
        }
      }
      catch (Exception e)
      {
        log.Error(e);
      }
    }

    /// <summary>
    /// Picks the antenna icon from the device driver, then grays it out while the device is
    /// disconnected. Cases are checked in order, and an embedded driver overrides any earlier pick.
    /// </summary>
    void UpdateAntennaType()
    {
      ImageView          ivAnt;
      int                nResID;

      try
      {
        try
        {
          ivAnt = FindViewById<ImageView>(SurveyEngines.Resource.Id.ivActiveAntenna);
          ISurveyDeviceDriver driver = GNSSMeasurementEngine.GetSurveyDeviceDriver(m_SurveyDevice);
          // This is the fallback icon for any driver not matched below.
          nResID = SurveyEngines.Resource.Drawable.status_external_antenna;

          // Format "B" gives the braced form of the ID, upper-cased so it can be compared with the
          // literal case labels.
          switch (driver.ID.ToString("B").ToUpper())
          {
            case "{D87528C6-A2B5-4517-B544-E70F65A8C6C9}": //specific rover antenna:
              nResID = SurveyEngines.Resource.Drawable.status_external_antenna_gs18;
              break;

            case "{FEF0CA6C-33C3-4E5D-8793-B340D9D7D7E4}": //flex antenna:
              IGNSSDevice gnssDevice = m_SurveyDevice as IGNSSDevice;
              // A missing device interface or antenna counts as Undefined, which selects the
              // handheld icon. Other usages keep the external fallback.
              switch (gnssDevice != null && gnssDevice.RoverAntenna != null ? gnssDevice.RoverAntenna.Usage : GNSSAntennaUsage.Undefined)
              {
                case GNSSAntennaUsage.Pole:
                  nResID = SurveyEngines.Resource.Drawable.status_external_antenna_flex100_Pole;
                  break;
                case GNSSAntennaUsage.Upright:
                  nResID = SurveyEngines.Resource.Drawable.status_external_antenna_flex100_Upright;
                  break;
                case GNSSAntennaUsage.Undefined:
                  nResID = SurveyEngines.Resource.Drawable.status_external_antenna_flex100_Handheld;
                  break;
              }
              break;
          }

          // For an embedded driver, the internal icon is kept only when the last used antenna code
          // is one of the two Internal codes. Any other code selects the external icon.
          if (driver.IsDeviceEmbedded())
          {
            nResID = SurveyEngines.Resource.Drawable.status_internal_antenna_renvirio20;
            switch (GNSSMeasurementEngine.Settings.Devices.GNSSSettings.LastUsedAntenna)
            {
              case GNSSAntennaCode.Internal_Default:
              case GNSSAntennaCode.Internal_Antenna:
                break;
              default:
                nResID = SurveyEngines.Resource.Drawable.status_external_renvirio20;
                break;
            }
          }

          ((Activity)this.Context).RunOnUiThread(() =>
          {
            try
            {
              // Show the antenna type in use:
              ivAnt.SetImageResource(nResID);
              // Shade the icon out in the event that there isn't a connection; otherwise show it in its full color glory:
              ivAnt.SetColorFilter(m_SurveyDevice.IsConnected() ? m_colorFilterEnabled : m_colorFilterDisabled);
            }
            catch (Exception e)
            {
              log.Error(e);
            }
          });
        }
        catch (Exception e)
        {
          log.Error(e);
        }
      }
      catch (Exception e)
      {
        log.Error(e);
      }
    }

    /// <summary>
    /// The correction icon blinks while the link is up but the solution is still only Navigated or
    /// Autonomous. In any other state the icon is solid: the enabled color when the link is up,
    /// gray when it is not.
    /// </summary>
    void ManageRTKState()
    {
      if (m_bRTKConnected == true && (m_eGnssSolutionType == GNSSSolutionType.Navigated || m_eGnssSolutionType == GNSSSolutionType.Autonomous))
      {
        StartRTKTimer();
        return;
      }
      else
      {
        // The timer is stopped before the solid filter is posted, so no later tick replaces that
        // filter.
        StopRTKTimer();

        ((Activity)this.Context).RunOnUiThread(() =>
        {
          try
          {
            m_ivRTKType.SetColorFilter(m_bRTKConnected ? m_colorFilterEnabled : m_colorFilterDisabled);
          }
          catch (Exception e)
          {
            log.Error(e);
          }
        });
      }
    }

    /// <summary>
    /// Redraws the correction icon for a profile type into a reused bitmap 36 dp wide and 26 dp
    /// high, all on the UI thread.
    /// </summary>
    void UpdateRTKProvider(RealtimeProfileType eProfileType)
    {
      try
      {
        ((Activity)this.Context).RunOnUiThread(() =>
        {
          try
          {
            // The source icon is scaled to a 26 dp square. At density 2 that is 52 by 52 pixels,
            // inside a 72 by 52 bitmap.
            int nSize = dp2px(26);
            if (m_bmpRTK == null)
            {
              m_paintRTK = new Paint();
              // The bitmap, canvas and paint are created once and reused on every later call.
              m_bmpRTK = Bitmap.CreateBitmap(dp2px(36), nSize, Bitmap.Config.Argb8888);
              m_canvasRTK = new Canvas(m_bmpRTK);
            }

            // Clearing with PorterDuff Clear empties the bitmap, so no pixels from the previous
            // provider remain.
            m_canvasRTK.DrawColor(Color.Transparent, PorterDuff.Mode.Clear);

            int nResID = 0;
            switch (eProfileType)
            {
              case RealtimeProfileType.SBAS:
                nResID = SurveyEngines.Resource.Drawable.gnss_rtk_sbas;
                break;
              case RealtimeProfileType.Radio:
                nResID = SurveyEngines.Resource.Drawable.gnss_rtk_radio;
                break;
              case RealtimeProfileType.Dialup:
                nResID = SurveyEngines.Resource.Drawable.gnss_rtk_dialup;
                break;
              case RealtimeProfileType.Internet:
                nResID = SurveyEngines.Resource.Drawable.gnss_rtk_internet;
                break;
              // None and unknown types return right after the clear, without setting an image or a
              // filter.
              case RealtimeProfileType.None:
              default:
                return;
            }

            // Load the bitmap from resources and scale it to fit the view:
            Bitmap bitmapSource = Bitmap.CreateScaledBitmap(BitmapFactory.DecodeResource(global::Android.App.Application.Context.Resources, nResID), nSize, nSize, true);

            // The icon is drawn at the top-left corner, leaving the remaining width of the bitmap
            // transparent.
            m_canvasRTK.DrawBitmap(bitmapSource, 0, 0, m_paintRTK);

            // Display the image and change the color filter if the remote connection is currently established:
            m_ivRTKType.SetImageBitmap(m_bmpRTK);
            m_ivRTKType.SetColorFilter(m_bRTKConnected ? m_colorFilterEnabled : m_colorFilterDisabled);
          }
          catch (Exception e)
          {
            log.Error(e);
          }
        });
      }
      catch (Exception e)
      {
        log.Error(e);
      }
    }

    /// <summary>
    /// Formats the accuracy in the current length unit and grows the font until the text fills its
    /// box. NaN clears the text and leaves the size and color unchanged.
    /// </summary>
    void UpdatePositionAccuracy(double dPosAccuracy)
    {
      TextView           tvPosAccuracy;
      string				     strPosAccuracy;

      try
      {
        try
        {
          strPosAccuracy = "";

          tvPosAccuracy = FindViewById<TextView>(SurveyEngines.Resource.Id.tvAccuracy);

          if (!double.IsNaN(dPosAccuracy))
          {
            // Values under 0.01 are raised to 0.01, so 0.004 is formatted as 0.01 in the chosen
            // unit.
            strPosAccuracy = DistanceUnit.ConvertDistanceToString(dPosAccuracy < 0.01 ? 0.01 : dPosAccuracy, true);

            if (m_paintAccuracy == null)
            {
              m_paintAccuracy = new Paint();
              m_paintAccuracy.AntiAlias = true;
              m_paintAccuracy.Color = Color.White;
              m_paintAccuracy.SetTypeface(Typeface.DefaultBold);
            }

            int nTextSize = 0;

            // The box is 64 dp wide and 55% of 26 dp high. At density 2 that is 128 px by 28 px,
            // since 52 times 0.55 is 28.6 and truncates to 28.
            int nActualWidth = dp2px(64);
            int nActualHeight = (int)(dp2px(26) * 0.55);

            Rect rect = new Rect();
            // The loop raises the size one pixel at a time until the measured bounds reach the box
            // width or height. It always runs at least once.
            do
            {
              m_paintAccuracy.TextSize = ++nTextSize;
              m_paintAccuracy.GetTextBounds(strPosAccuracy, 0, strPosAccuracy.Length, rect);
            }
            while (rect.Width() < nActualWidth && rect.Height() < nActualHeight);

            ((Activity)this.Context).RunOnUiThread(() =>
            {
              try
              {
                // nTextSize - 1 is the last size whose bounds were still inside the box in both
                // directions.
                tvPosAccuracy.SetTextSize(ComplexUnitType.Px, nTextSize - 1);
                // Red reflects the most recent quality-gate check made in OnNewPosition.
                tvPosAccuracy.SetTextColor(m_bLimitsExceeded ? Color.Red : Color.White);
              }
              catch (Exception e)
              {
                log.Error(e);
              }
            });
          }

          ((Activity)this.Context).RunOnUiThread(() =>
          {
            try
            {
              // This runs in the NaN case as well, so a lost position blanks the text.
              tvPosAccuracy.Text = strPosAccuracy;
            }
            catch (Exception e)
            {
              log.Error(e);
            }
          });
        }
        catch (Exception e)
        {
          log.Error(e);
        }
      }
      catch (Exception e)
      {
        log.Error(e);
      }
    }

    /// <summary>
    /// Chooses the solution-type icon. A Navigated solution on a connected device blinks; every
    /// other state stops the blink and shows a static icon.
    /// </summary>
    void UpdatePositionType()
    {
      int                nResID;

      try
      {
        try
        {
          // Blinking is used only when the device is connected. A Navigated solution while
          // disconnected falls through and is shown static in gray.
          if (m_eGnssSolutionType == GNSSSolutionType.Navigated && m_SurveyDevice.IsConnected())
          {
            ((Activity)this.Context).RunOnUiThread(() =>
            {
              try
              {
                m_ivPosType.SetColorFilter(m_colorFilterEnabled);
                m_ivPosType.SetImageResource(SurveyEngines.Resource.Drawable.gnss_solution_type_navigated_white);       
              }
              catch (Exception e)
              {
                log.Error(e);
              }
            });

            // The enabled filter is posted first, so the icon is visible until the first tick.
            StartPositionTimer();
            
            return;
          }
          
          nResID = 0;
          StopPositionTimer();

          // Undetermined and any unlisted type keep resource ID zero.
          switch (m_eGnssSolutionType)
          {
            case GNSSSolutionType.Navigated:
            case GNSSSolutionType.Autonomous:
              nResID = SurveyEngines.Resource.Drawable.gnss_solution_type_navigated_white;
              break;

            case GNSSSolutionType.Code:
              nResID = SurveyEngines.Resource.Drawable.gnss_solution_type_code_white;
              break;

            case GNSSSolutionType.TBC:
            case GNSSSolutionType.RTK:
              nResID = SurveyEngines.Resource.Drawable.gnss_solution_type_phase_white;
              break;
          }

          ((Activity)this.Context).RunOnUiThread(() =>
          {
            try
            {
              m_ivPosType.SetImageResource(nResID);
              // Only Navigated on a disconnected device is grayed. Every other type gets the
              // enabled filter.
              m_ivPosType.SetColorFilter(m_eGnssSolutionType == GNSSSolutionType.Navigated && !m_SurveyDevice.IsConnected() ? m_colorFilterDisabled : m_colorFilterEnabled);
            }
            catch (Exception e)
            {
              log.Error(e);
            }
          });
        }
        catch (Exception e)
        {
          log.Error(e);
        }
      }
      catch (Exception e)
      {
        log.Error(e);
      }
    }

    #region Survey Device Events

    /// <summary>
    /// Redraws the antenna icon when the rover antenna changes, because the flex icons depend on
    /// its usage.
    /// </summary>
    void IGNSSDeviceEvents_OnRoverAntennaChanged()
    {
      try
      {
        UpdateAntennaType();
      }
      catch (Exception e)
      {
        log.Error(e);
      }
    }

    /// <summary>
    /// Clears the cached counts and the solution type, stops the cycling, unhooks device events and
    /// then redraws every part in its disconnected state. The counts must be cleared before
    /// UpdateSatellites runs so that it shows the placeholder text.
    /// </summary>
    void OnSurveyDeviceDisconnected()
    {
      try
      {
        m_arrNumSats = null;
        m_nIndexOfSatSysToDisplay = -1;
        m_lstSupportedSatelliteSystems = null;
        m_eGnssSolutionType = GNSSSolutionType.Undetermined;

        StopSatelliteTimer();

        // The connect and disconnect handlers stay attached, so the view reacts when the same
        // device reconnects.
        DisconnectSurveyDeviceEvents(m_SurveyDevice);
        UpdatePositionType();
        UpdatePositionAccuracy(double.NaN);
        UpdateSatellites();
        UpdateAntennaType();
      }
      catch (Exception e)
      {
        log.Error(e);
      }
    }

    /// <summary>
    /// Restarts the cycling, hooks device events, and reads the current solution type and accuracy
    /// from the device so the bar is filled without waiting for the first event.
    /// </summary>
    void OnSurveyDeviceConnected()
    {
      try
      {
        StartSatelliteTimer();

        ConnectSurveyDeviceEvents(m_SurveyDevice);

        // The result of the 'as' cast is used without a null check, so a device without this
        // interface throws, and the catch below logs it.
        IGNSSPositioningSystem gnssDevice = m_SurveyDevice as IGNSSPositioningSystem;

        m_eGnssSolutionType = gnssDevice.PositionType;
        UpdatePositionType();
        UpdatePositionAccuracy(gnssDevice.StdDevPosition);
        UpdateSatellites();

        UpdateAntennaType();
      }
      catch (Exception e)
      {
        log.Error(e);
      }
    }

    /// <summary>
    /// Moves every subscription from the old device to the new one. The old handlers must be
    /// removed before the field is replaced, otherwise the old device would keep updating this
    /// view.
    /// </summary>
    void OnSurveyDeviceChanged(ISurveyDevice NewDevice)
    {
      try
      {
        ISurveyDeviceEvents surveyDeviceEvents = m_SurveyDevice as ISurveyDeviceEvents;

        if (surveyDeviceEvents != null)
        {
          surveyDeviceEvents.OnConnected -= OnSurveyDeviceConnected;
          surveyDeviceEvents.OnDisconnected -= OnSurveyDeviceDisconnected;
        }
  
        DisconnectSurveyDeviceEvents(m_SurveyDevice);

        m_SurveyDevice = NewDevice;

        surveyDeviceEvents = m_SurveyDevice as ISurveyDeviceEvents;

        if (surveyDeviceEvents != null)
        {
          surveyDeviceEvents.OnConnected += OnSurveyDeviceConnected;
          surveyDeviceEvents.OnDisconnected += OnSurveyDeviceDisconnected;
        }
  
        // A new device that is already connected goes through the normal connect path. A
        // disconnected one waits for its OnConnected event.
        if (m_SurveyDevice != null && m_SurveyDevice.IsConnected())
        {
          OnSurveyDeviceConnected();
        }

        UpdateAntennaType();
      }
      catch (Exception e)
      {
        log.Error(e);
      }
    }

    /// <summary>
    /// When a position is lost, the bar resets to Undetermined and shows blank accuracy. The
    /// correction state is then re-evaluated, and since the solution is no longer Navigated or
    /// Autonomous, the correction icon stops blinking.
    /// </summary>
    void IGNSSPositioningSystemEvents_OnPositionLost()
    {
      try
      {
        m_eGnssSolutionType = GNSSSolutionType.Undetermined;
        UpdatePositionType();
        UpdatePositionAccuracy(double.NaN);
        UpdateSatellites();
        ManageRTKState();
      }
      catch (Exception e)
      {
        log.Error(e);
      }
    }

    /// <summary>
    /// Stores the new type before redrawing, because UpdatePositionType and ManageRTKState both
    /// read the field.
    /// </summary>
    void IGNSSPositioningSystemEvents_OnPositionTypeChanged(GNSSSolutionType ePositionType)
    {
      try
      {
        m_eGnssSolutionType = ePositionType;
        UpdatePositionType();
        ManageRTKState();
      }
      catch (Exception e)
      {
        log.Error(e);
      }
    }

    void IGNSSPositioningSystemEvents_OnNewPosition(IGNSSPosition NewPosition)
    {
      try
      {
        // A type change carried by the position goes through the type-change handler, so the icon
        // and correction state update before the accuracy is drawn.
        if (m_eGnssSolutionType != NewPosition.Type)
        {
          IGNSSPositioningSystemEvents_OnPositionTypeChanged(NewPosition.Type);
        }

        // The flag is set before UpdatePositionAccuracy runs, so the text color matches this
        // position's quality-gate result.
        m_bLimitsExceeded = !((IInspectQualityGates)m_SurveyEngine).QualityGatesInspector.CheckLimits(NewPosition);
        UpdatePositionAccuracy(((IGNSSPositionQuality)NewPosition).StdDevPos2D);
      }
      catch (Exception e)
      {
        log.Error(e);
      }
    }

    /// <summary>
    /// Applies a count update for one system and then recomputes the total. Updates that arrive
    /// before the counts are built are ignored.
    /// </summary>
    void IGNSSSatelliteInfoSystemEvents_OnTrackedSatellitesChanged(GNSSSystem eSystem, int nNumSatellites)
    {
      try
      {
        if (m_arrNumSats != null)
        {
          int nSysID = (int)eSystem;
          // Only enum values 1 to QZSS are stored, in slot value minus 1. Other values are dropped
          // without any redraw.
          if (nSysID > 0 && nSysID <= (int)GNSSSystem.QZSS)
          {
            // The total is rebuilt from zero rather than adjusted, so it always equals the sum of
            // the other slots. For example, with GPS at 8, a GLONASS update to 6 gives a total of
            // 14.
            m_arrNumSats[((int)GNSSSystem.Multi - 1)] = 0;
            m_arrNumSats[nSysID - 1] = nNumSatellites < 0 ? 0 : nNumSatellites;

            for (int i = 0; i < m_arrNumSats.Length; i++)
              if (i != (int)GNSSSystem.Multi - 1)
                m_arrNumSats[((int)GNSSSystem.Multi - 1)] += m_arrNumSats[i];

            UpdateSatellites();
          }
        }
      }
      catch (Exception e)
      {
        log.Error(e);
      }
    }

    #endregion

    #region RTK Events

    void RealtimeProfileManager_OnCurrentProfileChanged(IRealtimeProfile rtProfile)
    {
      try
      {
        UpdateRTKProvider(rtProfile.Type);
      }
      catch (Exception e)
      {
        log.Error(e);
      }
    }

    void GNSSMeasurementEngine_OnRTKDisconnected()
    {
      try
      {
        m_bRTKConnected = false;
        ManageRTKState();
      }
      catch (Exception e)
      {
        log.Error(e);
      }
    }

    void GNSSMeasurementEngine_OnRTKConnected()
    {
      try
      {
        m_bRTKConnected = true;
        ManageRTKState();
      }
      catch (Exception e)
      {
        log.Error(e);
      }
    }

    #endregion

    #region Timer Events

    /// <summary>
    /// Runs on a timer thread, so the toggle is posted to the UI thread. The icon alternates
    /// between the enabled filter and the clear filter every 500 ms.
    /// </summary>
    void OnPositionUpdateTimerElapsed(object sender, ElapsedEventArgs e)
    {
      ((Activity)this.Context).RunOnUiThread(() =>
      {
        try
        {
          if (m_PositionTimer != null)
          {
            // The clear filter has zero multiply and zero add, which paints the icon's RGB black
            // and keeps its alpha.
            m_ivPosType.SetColorFilter(m_bShowPosIcon ? m_colorFilterEnabled : m_colorFilterClear);
            m_bShowPosIcon = !m_bShowPosIcon;
          }
        }
        catch (Exception ex)
        {
          log.Error(ex);
        }
      });
    }

    /// <summary>
    /// Advances the displayed constellation and wraps to 0, which is the total. With Multi, GPS and
    /// GLONASS this shows total, GPS, GLONASS, total, and so on, every five seconds.
    /// </summary>
    void OnSatelliteUpdateTimerElapsed(object sender, ElapsedEventArgs e)
    {
      try
      {
        // A list with only one entry has nothing to cycle through, so no redraw happens.
        if (m_lstSupportedSatelliteSystems != null && m_lstSupportedSatelliteSystems.Count > 1)
        {
          m_nIndexOfSatSysToDisplay++;
          if (m_nIndexOfSatSysToDisplay >= m_lstSupportedSatelliteSystems.Count)
            m_nIndexOfSatSysToDisplay = 0;

          UpdateSatellites();
        }
      }
      catch (Exception ex)
      {
        log.Error(ex);
      }
    }

    /// <summary>
    /// Blinks the correction icon the same way the position timer blinks the position icon.
    /// </summary>
    void OnRTKUpdateTimerElapsed(object sender, ElapsedEventArgs e)
    {
      ((Activity)this.Context).RunOnUiThread(() =>
      {
        try
        {
          if (m_RTKTimer != null)
          {
            m_ivRTKType.SetColorFilter(m_bShowRTKIcon ? m_colorFilterEnabled : m_colorFilterClear);
            m_bShowRTKIcon = !m_bShowRTKIcon;
          }
        }
        catch (Exception ex)
        {
          log.Error(ex);
        }
      });
    }

    #endregion

    #region Member Fields

    /// <summary>
    /// There is one static logger per class, named after the declaring type.
    /// </summary>
    private static ILog     log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

    LightingColorFilter     m_colorFilterClear = new LightingColorFilter(0, 0);
    /// <summary>
    /// A LightingColorFilter with multiply 0 and add 0xFFFFFF turns every RGB pixel white and keeps
    /// its alpha. The disabled filter below turns every pixel mid-gray in the same way.
    /// </summary>
    LightingColorFilter     m_colorFilterEnabled = new LightingColorFilter(0, 0xFFFFFF);
    LightingColorFilter     m_colorFilterDisabled = new LightingColorFilter(0, 0x808080);
    UnitSettings            m_UnitSettings = null;

    ISurveyEngine           m_SurveyEngine;
    ISurveyDevice           m_SurveyDevice;
    GNSSSolutionType        m_eGnssSolutionType = GNSSSolutionType.Undetermined;
    /// <summary>
    /// Indexed by (int)GNSSSystem minus 1, with the Multi slot holding the total. The array is null
    /// while no connected device has been seen.
    /// </summary>
    int[]                   m_arrNumSats;
    Paint             	    m_paintRTK;
    Paint		                m_paintAccuracy;
    Bitmap		              m_bmpRTK;
    Canvas		              m_canvasRTK;
    ImageView		            m_ivPosType;
    ImageView		            m_ivRTKType;
    bool			              m_bShowPosIcon;
    bool			              m_bShowRTKIcon;
    bool			              m_bRTKConnected;
    bool			              m_bLimitsExceeded;
    /// <summary>
    /// This is an index into m_lstSupportedSatelliteSystems, set to -1 after a disconnect.
    /// </summary>
    int                     m_nIndexOfSatSysToDisplay;

    /// <summary>
    /// These timers are null whenever they are stopped. The Start and Stop methods use that null
    /// state to decide whether to act.
    /// </summary>
    System.Timers.Timer     m_RTKTimer;
    System.Timers.Timer     m_PositionTimer;
    System.Timers.Timer     m_SatelliteTimer;

    List<GNSSSystem>        m_lstSupportedSatelliteSystems;

    #endregion
  }
}
