namespace ALRINOR.Renvirio.SurveyDevices {
    public partial class Resource {
        public partial class Styleable {
            private Styleable() {
            }
        }
    }
}
