/*
 * Message payload with an id, a text and an optional second Guid.
 */
using System;

namespace Jalveren.Mobile.Main.Pages
{
    public class MessageInfo
    {
        public Guid Id { get; set; }
        public string Message { get; set; }
        public Guid? Option1 { get; set; }
    }
}
