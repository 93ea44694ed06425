/*
 * Declares a callback that takes any number of models as a params array.
 */
using SelvaZa.Framework.Common.Models.TableModel;

namespace SelvaZa.Framework.DataAccess.DataDelegate
{
    public delegate void BLLModelHandle(params ModelBase[] models);
}
