/*
 * Declares a callback given a model type and a by-ref search object.
 */
using System;
using SelvaZa.Framework.Common.Models;

namespace SelvaZa.Framework.DataAccess.DataDelegate
{
    public delegate void BLLSearchHandle(Type modelType, ref ISearch searchWhereParam);
}
