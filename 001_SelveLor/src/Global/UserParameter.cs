/*
 * Holds the logged-in user and a login flag as shared static state.
 */
using SelveLor.Classes;

namespace SelveLor.Global
{
    public static class UserParameter
    {
        public static Users CurrentUser;
        public static bool ForwardLogin;
    }
}
