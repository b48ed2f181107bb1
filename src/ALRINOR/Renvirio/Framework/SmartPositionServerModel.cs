/*
 * Bindable, JSON-serializable description of a smart positioning server. Label, Address,
 * WebpagePromotion and Country map to the JSON keys given in JsonProperty. Username and Password
 * have no attribute, so Newtonsoft uses their property names. Every setter below raises
 * PropertyChanged even when the value is unchanged, unlike BaseViewModel.SetProperty.
 */
using Newtonsoft.Json;

namespace ALRINOR.Renvirio.Framework
{
    public class SmartPositionServerModel : BaseViewModel
    {
        private string m_label;
        private string m_address;
        private string m_webPagePromotion;
        private string m_country;
        private string m_username;
        private string m_password;

        [JsonProperty("label")]
        public string Label
        {
            get { return m_label; }
            set { m_label = value; RaisePropertyChanged(nameof(Label)); }
        }

        [JsonProperty("address")]
        public string Address
        {
            get { return m_address; }
            set { m_address = value; RaisePropertyChanged(nameof(Address)); }
        }

        [JsonProperty("webpage_promotion")]
        public string WebpagePromotion
        {
            get { return m_webPagePromotion; }
            set { m_webPagePromotion = value; RaisePropertyChanged(nameof(WebpagePromotion)); }
        }

        [JsonProperty("country")]
        public string Country
        {
            get { return m_country; }
            set { m_country = value; RaisePropertyChanged(nameof(Country)); }
        }

        public string Username
        {
            get { return m_username; }
            set { m_username = value; RaisePropertyChanged(nameof(Username)); }
        }

        public string Password
        {
            get { return m_password; }
            set { m_password = value; RaisePropertyChanged(nameof(Password)); }
        }

        /// <summary>
        /// UserAdded is an auto-property that raises no change notice, so bindings to it do not
        /// refresh when it is set.
        /// </summary>
        public bool UserAdded { get; set; }
    }
}
