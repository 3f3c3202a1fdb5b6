/*
 * Pairs an action name with a string payload, both null unless set.
 */
namespace ObtaNo.Models
{
    public class WebSocketMessageInputModel
    {
        public string Action { get; set; }

        public string Data { get; set; }
    }
}
