/*
 * Backs a dialog where the user picks the survey engine cut-off angle as an integer progress
 * value, with each step worth two degrees. The constructor loads the stored angle from the survey
 * engine settings. ProgressValue converts steps to degrees and refreshes the displayed text. The
 * Apply command writes the angle back on a background task, then raises OnClosed with OK and
 * closes. Cancel raises OnClosed with Cancel and closes without touching the setting.
 */
using log4net;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using ALRINOR.Renvirio.Framework;
using MvvmCross.Core.ViewModels;

namespace ALRINOR.Renvirio.SurveyEngines
{
    /// <summary>
    /// 切除角度视图模型
    /// </summary>
    public class CutOffAngleViewModel : BaseViewModel,IDialogViewModel,IDialogEvents,IAcceptCancelButtonViewModel
    {
        /// <summary>
        /// The constructor reads from this object and Save writes to it under the same key, so the
        /// dialog shows and stores one setting value.
        /// </summary>
        private ISurveyEngineSettings m_surveyEngSettings;
        private static readonly ILog log = LogManager.GetLogger(typeof(CutOffAngleViewModel));

        //应用程序
        private IApplication m_zcApp = DependencyService.Get<IApplication>();
        //接受按钮上显示的字符
        private string m_strAcceptButtonText = Strings.Ok;
        //取消按钮上显示的字符
        private string m_strCancelButtonText = Strings.Cancel;
        //消息
        private string m_strMsg = Strings.SetCutOffAngle;
        //进度值
        private int m_nProgVal;
        //当前进度值
        private string m_strVal;
        //标题
        private string m_strTitle = Strings.CutOffAngle;
        //切除角度
        private double m_dAngle;
        //确定命令
        private MvxCommand m_cmdOkBtnClicked;
        //取消命令
        private MvxCommand m_cmdCancelBtnClicked;
        /// <summary>
        /// 构造函数
        /// </summary>
        public CutOffAngleViewModel()
        {
            try
            {
                IRenvirioApplication izenoApp = m_zcApp as IRenvirioApplication;
                m_surveyEngSettings = izenoApp.SurveyEngine.Settings;
                object objValue = null;
                m_surveyEngSettings.Get((int)RenvirioSettingsKey.SurveyEngineCutOffAngle, out objValue);
                // Only a stored double is accepted. Any other type, or no value, leaves the angle
                // at 0 and the displayed text null until ProgressValue is set.
                if (objValue is double)
                {
                    m_dAngle = (double)objValue;
                    // The cast happens before the division, so a stored 15.0 becomes 15 and then
                    // progress 7, which maps back to 14 degrees. Even whole angles round-trip
                    // exactly.
                    m_nProgVal = (int)m_dAngle / 2;
                    m_strVal = GetCutOffAngleText();
                }
            }
            catch (System.Exception ex) { log.Error(ex); }
            
        }
        /// <summary>
        /// 进度值
        /// </summary>
        public int ProgressValue
        {
            get { return m_nProgVal; }
            set
            {
                m_nProgVal = value;
                //进度值*2度
                m_dAngle = (m_nProgVal * 2);
                CutOffAngle = GetCutOffAngleText();
                RaisePropertyChanged(() => ProgressValue);
            }
        }
        /// <summary>
        /// 当前进度值
        /// </summary>
        public string CutOffAngle
        {
            get { return m_strVal; }
            set
            {
                m_strVal = value;
                RaisePropertyChanged(() => CutOffAngle);
            }
        }

        /// <summary>
        /// 消息
        /// </summary>
        public string Message
        {
            get { return m_strMsg; }
            set
            {
                m_strMsg = value;
                RaisePropertyChanged(() => Message);
            }
        }
        /// <summary>
        /// 获取切除角度的文本
        /// </summary>
        /// <returns>切除角度的文本值</returns>
        public string GetCutOffAngleText()
        {
            // String concatenation formats the double with the current culture, so 20 gives "20°".
            return m_dAngle + "°";
        }
        /// <summary>
        /// 保存信息
        /// </summary>
        public void Save()
        {
            // The task is started but not awaited, so Save returns before the setting is written,
            // and any failure is only logged.
            Task taskSave = (new TaskFactory().StartNew(() =>
            {
                try
                {
                    //保存
                    m_surveyEngSettings.Set((int)RenvirioSettingsKey.SurveyEngineCutOffAngle, m_dAngle);
                    // This runs after the set call, so the saved system settings include the new
                    // angle.
                    m_zcApp.SystemSettings.Save();
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                }
            }));
        }

        public event DialogEvents.OnClosedEventHandler OnClosed;
        /// <summary>
        /// 标题
        /// </summary>
        public string Title
        {
            get { return m_strTitle; }
            set
            {
                m_strTitle = value;
                RaisePropertyChanged(() => Title);
            }
        }
        /// <summary>
        /// 确定
        /// </summary>
        public ICommand Apply
        {
            get
            {
                // The command is created on first access and reused after that, so every binding
                // gets the same instance.
                m_cmdOkBtnClicked = m_cmdOkBtnClicked ?? new MvxCommand(OnOkButtonClicked);
                return m_cmdOkBtnClicked;
            }
        }
        /// <summary>
        /// 取消
        /// </summary>
        public ICommand Cancel
        {
            get
            {
                m_cmdCancelBtnClicked = m_cmdCancelBtnClicked ?? new MvxCommand(OnCancelButtonClicked);
                return m_cmdCancelBtnClicked;
            }
        }
        /// <summary>
        /// 确定按钮点击处理
        /// </summary>
        private void OnOkButtonClicked()
        {
            try
            {
                // Save only starts the write, so OnClosed handlers may run before the new angle is
                // stored.
                Save();
                //调用回调
                if (null != OnClosed) { OnClosed(DialogViewResult.OK); }

            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
            // This sits outside the try block, so the dialog still closes when a handler throws.
            Close(this);
        }
        /// <summary>
        /// 取消按钮点击处理
        /// </summary>
        private void OnCancelButtonClicked()
        {
            try
            {
                // Cancel reports its result but does not call Save, so a changed ProgressValue is
                // not written to the settings.
                if (null != OnClosed) { OnClosed(DialogViewResult.Cancel); }


            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
            Close(this);
        }



        /// <summary>
        /// 接受按钮上显示的字符
        /// </summary>
        public string AcceptButtonText
        {
            get { return m_strAcceptButtonText; }
            set { m_strAcceptButtonText = value; RaisePropertyChanged(() => AcceptButtonText); }
        }
        /// <summary>
        /// 取消按钮上显示的字符
        /// </summary>
        public string CancelButtonText
        {
            get { return m_strCancelButtonText; }
            set { m_strCancelButtonText = value; RaisePropertyChanged(() => CancelButtonText); }
        }
        /// <summary>
        /// Both buttons are always shown; these getters have no setter and raise no change
        /// notification.
        /// </summary>
        public bool OkVisibility
        {
            get
            {
                return true;
            }
        }

        public bool CancelVisibility
        {
            get
            {
                return true;
            }
        }
    }
}
