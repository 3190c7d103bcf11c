/*
 * Stores a MessageID enum value as text in an ActionEntity's ExceptionMessage and reads it back,
 * so a later parse can recover the ID.
 */
using System;
using VALRIVIA.Framework.Net.Scripts;

namespace Midarel.SFC.Extensions
{
    public static class ActionEntityExtensions
    {
        public static void SetExceptionMessageID(this ActionEntity self, MessageID newMessageID, bool overwrite = false)
        {
            if (self == null) return;

            // An existing message is kept unless overwrite is true.
            self.ExceptionMessage = overwrite || string.IsNullOrEmpty(self.ExceptionMessage)
                ? newMessageID.ToString()
                : self.ExceptionMessage;
        }

        public static MessageID? GetExceptionMessageID(this ActionEntity self)
        {
            MessageID result;
            if (Enum.TryParse(self?.ExceptionMessage, out result)) return result;
            return null;
        }
    }
}
