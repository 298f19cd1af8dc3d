/*
 * Holds fixed string identifiers for messages passed between parts of the application, plus three
 * prebuilt message objects made from some of them. Senders and receivers share these objects, and
 * the close-settings object is the one the settings window compares incoming messages against.
 */
namespace Dravadex
{
    using Properties;
    using Fx;
    using System.Windows;
    using System.Windows.Interop;

    internal
        static
        class
        Messages
    {
        /// <summary>
        /// Only the last three identifiers are wrapped in the static message objects below; the
        /// others are exposed as plain strings.
        /// </summary>
        public
            const
            string
            SaveSettingsMessageString = "486FE3B4-1B0C-43B2-9641-9C10B9868595";
        public
            const
            string
            EditSettingsMessageString = "1451047B-1619-42FE-901E-FEAAAA8C7FD5";
        public
            const
            string
            CloseSettingsMessageString = "32A33484-3396-4B2F-931E-5D32A33092C2";
        public
            const
            string
            RequestCloseApplicationString = "7790DA40-6F45-4164-8EC4-12E1C671E124";
        public
            const
            string
            SessionCompleteMessageString = "06279146-8DAE-497A-84F9-1D5398AB76C1";
        public
            const
            string
            ProfileUpdatedMessageString = "8EC36AD0-6824-4C23-ADE8-6D3418FE2ADB";
        /// <summary>
        /// One shared instance, so the receiver's == check in the settings window is made against
        /// this exact object.
        /// </summary>
        public
            static
            readonly MessageBase
            CloseSettingsWindowMessage = new MessageBase(CloseSettingsMessageString);
        public
            static
            readonly NotificationMessage
            RequestCloseApplication = new NotificationMessage(RequestCloseApplicationString);
        public
            static
            readonly NotificationMessage
            ProfileUpdatedMessage = new NotificationMessage(ProfileUpdatedMessageString);
    }
}
