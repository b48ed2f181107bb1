using ALRINOR.Renvirio.Framework;

namespace ALRINOR.Renvirio.SurveyEngines
{
  /// <summary>
  /// Shows a document (Source: a file or web address) under a title; opened with
  /// ShowViewModel&lt;WebViewModel&gt;(new { source, title }).
  /// </summary>
  public class WebViewModel : BaseViewModel
  {
    private string m_strSource;
    private string m_strTitle;

    public void Init(string source, string title)
    {
      Source = source;
      Title = title;
    }

    public string Source
    {
      get { return m_strSource; }
      set { m_strSource = value; RaisePropertyChanged(() => Source); }
    }

    public string Title
    {
      get { return m_strTitle; }
      set { m_strTitle = value; RaisePropertyChanged(() => Title); }
    }
  }
}
