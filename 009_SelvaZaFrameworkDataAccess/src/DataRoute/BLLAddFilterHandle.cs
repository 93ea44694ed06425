/*
 * Declares a parameterless callback that returns a value typed as object.
 */
namespace SelvaZa.Framework.DataAccess.DataRoute
{
    public delegate object RouteGetValueHandle();
}
