/*
 * An empty class with no members, fields or behavior.
 */
namespace NaraMaxx_Lib.Controller
{
    public class clsParams
    {
    }
}
