/*
 * Message payload that carries a flag saying whether navigation is enabled.
 */
namespace Jalveren.Mobile.Main.Pages
{
	public class MessageEnableNav
	{
        public MessageEnableNav() { }
        public MessageEnableNav(bool enabled) {
            EnableNavigation = enabled;
        }
        public bool EnableNavigation { get; set; }
    }
}
