/*
 * Moves keyboard focus through two chains of text entries: name, adress, port, username, then
 * password; and a second chain of name, spadress, spusername, then sppassword, which has no port
 * step. Each handler reaches its next Entry by name through the sender's parent.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ALRINOR.Renvirio.SurveyEngines
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CommonResources : ResourceDictionary
    {        
            /// <summary>
            /// Needs a sender that is an Element whose parent can find an Entry named adress; the
            /// same shape holds for every handler below.
            /// </summary>
            void ntripServerNameEntryCompleted(object sender, System.EventArgs e)
        {
            (sender as Xamarin.Forms.Element).Parent.FindByName<Entry>("adress").Focus();               
        
        }
             void ntripServerAdressEntryCompleted(object sender, System.EventArgs e)
        {
            (sender as Xamarin.Forms.Element).Parent.FindByName<Entry>("port").Focus();               
      
        }
            void ntripServerPortEntryCompleted(object sender, System.EventArgs e)
        {
            (sender as Xamarin.Forms.Element).Parent.FindByName<Entry>("username").Focus();               
     
        }
            /// <summary>
            /// The chain ends at password, since no handler moves focus onward from it.
            /// </summary>
            void ntripServerUsernameEntryCompleted(object sender, System.EventArgs e)
        {
            (sender as Xamarin.Forms.Element).Parent.FindByName<Entry>("password").Focus();               
    
        }    

            /// <summary>
            /// This chain has no port field, so name leads straight to spadress.
            /// </summary>
            void SmartPositionsNameEntryCompleted(object sender, System.EventArgs e)
            {
                (sender as Xamarin.Forms.Element).Parent.FindByName<Entry>("spadress").Focus();   
                    
            }
             void SmartPositionsAdressEntryCompleted(object sender, System.EventArgs e)
        {
            (sender as Xamarin.Forms.Element).Parent.FindByName<Entry>("spusername").Focus();               
      
        }
            void SmartPositionsUsernameEntryCompleted(object sender, System.EventArgs e)
        {
            (sender as Xamarin.Forms.Element).Parent.FindByName<Entry>("sppassword").Focus();               
     
        }    

    }
}
