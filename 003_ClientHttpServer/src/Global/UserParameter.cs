using ClientHttpServer.Classes;

namespace ClientHttpServer.Global
{
    class UserParameter
    {
        /// <summary>
        /// Process-wide state shared by every caller; there is no locking around it.
        /// </summary>
        public static Users CurrentUser;
        public static bool ForwardLogin;
    }
}
