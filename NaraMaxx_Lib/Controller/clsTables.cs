/*
 * Holds a firm number that is set once, at construction.
 */
namespace NaraMaxx_Lib.Controller
{
    public class clsTables
    {
        public string FirmNo { get; }

        public clsTables(string firmNo)
        {
            FirmNo = firmNo;
        }
    }
}
