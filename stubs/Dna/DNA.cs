// Stand-in for the softworkz DNA licence client (dna.dll), whose licence server can't be had here.
// It always refuses: every validate, activate, deactivate and evaluate call returns an error code
// above zero, and no key, setting or switch changes that.
namespace softworkz
{
    public static class DNA
    {
        private const int NoLicenceServer = 1;

        public static void DNA_SetProperties(string name, string value)
        {
        }

        public static int DNA_Validate(string productKey)
        {
            return NoLicenceServer;
        }

        public static int DNA_Validate2(string productKey)
        {
            return NoLicenceServer;
        }

        public static int DNA_Validate5(string productKey)
        {
            return NoLicenceServer;
        }

        public static int DNA_Activate(string productKey, string licenceCode, string password, string extra)
        {
            return NoLicenceServer;
        }

        public static int DNA_Deactivate(string productKey, string password)
        {
            return NoLicenceServer;
        }

        public static int DNA_EvaluateNow(string productKey)
        {
            return NoLicenceServer;
        }

        public static string DNA_Error(int code)
        {
            return code == NoLicenceServer ? "no licence server can be reached" : "error " + code;
        }

        public static string DNA_Param(string name)
        {
            return "";
        }
    }
}
