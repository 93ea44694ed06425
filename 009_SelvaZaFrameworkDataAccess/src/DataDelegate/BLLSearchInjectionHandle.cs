/*
 * Declares a generic callback receiving a search object by ref.
 */
using SelvaZa.Framework.Common.Models;

namespace SelvaZa.Framework.DataAccess.DataDelegate
{
    public delegate void SearchInjectionHandle<TModel>(ref ISearch serObj);
}
