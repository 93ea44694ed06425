/*
 * Translates a lambda predicate over an entity into a MySQL condition string with named
 * parameters. Visit walks the tree recursively, and any subtree that does not mention the lambda
 * parameter is evaluated in memory. Such a subtree becomes either a constant condition or a
 * parameter value. Entity members are mapped to table-qualified columns through EntityInfo.
 * Parameters are appended to the caller's dictionary and named by its current size, so several
 * conditions can share one dictionary, and unsupported shapes throw NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using SelvaZa.DbCore.Entitys;

namespace SelvaZa.DbCore.Cores
{
    /// <summary>
    /// 把查询条件的表达式转成带参数的 SQL 条件
    /// 支持 ==、!=、&lt;、&gt;、&lt;=、&gt;=、&amp;&amp;、||、!、布尔字段、WEx_Like；
    /// 不含实体参数的部分（常量、捕获的变量、方法调用）先算出值再作为参数；与 null 比较写成 IS NULL / IS NOT NULL
    /// </summary>
    internal class WhereBuilder
    {
        private readonly EntityInfo _Info;
        private readonly Dictionary<string, object> _Params;
        /// <summary>
        /// This is the lambda's single parameter; only a member accessed directly on it counts as a
        /// column.
        /// </summary>
        private readonly ParameterExpression _Param;

        private WhereBuilder(LambdaExpression predicate, EntityInfo info, Dictionary<string, object> ps)
        {
            _Info = info;
            _Params = ps;
            _Param = predicate.Parameters[0];
        }

        /// <summary>
        /// 转成 SQL 条件，参数加入 ps
        /// </summary>
        public static string ToSql(LambdaExpression predicate, EntityInfo info, Dictionary<string, object> ps)
        {
            return new WhereBuilder(predicate, info, ps).Visit(predicate.Body);
        }

        /// <summary>
        /// 取得排序等用到的字段（带表名）
        /// </summary>
        public static string ColumnOf(LambdaExpression selector, EntityInfo info)
        {
            // The dictionary is null because resolving a column never adds parameters.
            var b = new WhereBuilder(selector, info, null);
            EntityColumn col = b.Column(selector.Body);
            if (col == null) throw new NotSupportedException("不是实体的字段：" + selector);
            return info.FullName(col);
        }

        #region 转换

        private string Visit(Expression e)
        {
            // Example: x => flag gives "1=1" when flag is true and "1=0" when false; this also
            // applies to inner parts such as (x.A == 1 || all).
            if (!HasParam(e)) return Convert.ToBoolean(Eval(e)) ? "1=1" : "1=0";
            switch (e.NodeType)
            {
                case ExpressionType.AndAlso:
                case ExpressionType.OrElse:
                    var b = (BinaryExpression)e;
                    string op = e.NodeType == ExpressionType.AndAlso ? " AND " : " OR ";
                    // The parentheses keep the original grouping when fragments are nested or
                    // joined with AND.
                    return "(" + Visit(b.Left) + op + Visit(b.Right) + ")";
                case ExpressionType.Not:
                    return "NOT (" + Visit(((UnaryExpression)e).Operand) + ")";
                case ExpressionType.Equal:
                case ExpressionType.NotEqual:
                case ExpressionType.LessThan:
                case ExpressionType.LessThanOrEqual:
                case ExpressionType.GreaterThan:
                case ExpressionType.GreaterThanOrEqual:
                    return Compare((BinaryExpression)e);
                case ExpressionType.Call:
                    var m = (MethodCallExpression)e;
                    if (m.Method.DeclaringType == typeof(WhereEx) && m.Method.Name == nameof(WhereEx.WEx_Like))
                        return _Info.FullName(ColumnOrThrow(m.Arguments[1])) + " LIKE " + AddParam(Eval(m.Arguments[2]));
                    break;
                case ExpressionType.MemberAccess:
                    EntityColumn col = Column(e);
                    // A bare boolean field such as x => x.Flag becomes "`T`.`Flag` = @wN" bound to
                    // true; !x.Flag reaches this through the Not case.
                    if (col != null && e.Type == typeof(bool)) return _Info.FullName(col) + " = " + AddParam(true);
                    break;
            }
            throw new NotSupportedException("不支持的查询条件：" + e);
        }

        private string Compare(BinaryExpression b)
        {
            EntityColumn left = Column(b.Left), right = Column(b.Right);
            ExpressionType type = b.NodeType;
            // When both sides are columns they are compared directly, with no parameter.
            if (left != null && right != null) return _Info.FullName(left) + Sign(type) + _Info.FullName(right);
            Expression valueExp = b.Right;
            if (left == null)
            {
                // 值在左边时交换两边
                left = ColumnOrThrow(b.Right);
                valueExp = b.Left;
                // Mirroring keeps the meaning: 5 < x.Age becomes `Age` > @w0.
                type = Swap(type);
            }
            object v = Eval(valueExp);
            // A null value cannot be compared with = or <>, so equality becomes IS NULL or IS NOT
            // NULL; ordering comparisons with null throw.
            if (v == null)
            {
                if (type == ExpressionType.Equal) return _Info.FullName(left) + " IS NULL";
                if (type == ExpressionType.NotEqual) return _Info.FullName(left) + " IS NOT NULL";
                throw new NotSupportedException("不能与 null 比较大小：" + b);
            }
            return _Info.FullName(left) + Sign(type) + AddParam(v);
        }

        private static string Sign(ExpressionType type)
        {
            switch (type)
            {
                case ExpressionType.Equal: return " = ";
                case ExpressionType.NotEqual: return " <> ";
                case ExpressionType.LessThan: return " < ";
                case ExpressionType.LessThanOrEqual: return " <= ";
                case ExpressionType.GreaterThan: return " > ";
                // Only GreaterThanOrEqual reaches the default, because Compare passes just the six
                // comparison kinds.
                default: return " >= ";
            }
        }

        private static ExpressionType Swap(ExpressionType type)
        {
            switch (type)
            {
                case ExpressionType.LessThan: return ExpressionType.GreaterThan;
                case ExpressionType.LessThanOrEqual: return ExpressionType.GreaterThanOrEqual;
                case ExpressionType.GreaterThan: return ExpressionType.LessThan;
                case ExpressionType.GreaterThanOrEqual: return ExpressionType.LessThanOrEqual;
                // Equal and NotEqual are symmetric, so they pass through unchanged.
                default: return type;
            }
        }

        #endregion

        #region 字段、参数与取值

        /// <summary>
        /// 表达式是实体的字段时返回该字段，否则为 null
        /// </summary>
        private EntityColumn Column(Expression e)
        {
            // Unwraps conversions the compiler inserts, for example when an int? field is compared
            // with an int, so the field underneath is still found.
            while (e.NodeType == ExpressionType.Convert || e.NodeType == ExpressionType.ConvertChecked)
                e = ((UnaryExpression)e).Operand;
            var m = e as MemberExpression;
            // Members of other objects, or nested members such as x.Name.Length, are not columns
            // and return null.
            if (m == null || m.Expression != _Param) return null;
            EntityColumn col = _Info.Find(m.Member);
            // An unmapped member of the entity is an error rather than a value, because it cannot
            // be evaluated without a row.
            if (col == null) throw new NotSupportedException("不是数据库字段：" + m.Member.Name);
            return col;
        }

        private EntityColumn ColumnOrThrow(Expression e)
        {
            EntityColumn col = Column(e);
            if (col == null) throw new NotSupportedException("应为实体的字段：" + e);
            return col;
        }

        private string AddParam(object value)
        {
            // Names follow the dictionary's size: with @w0 and @w1 present, the next name is @w2.
            string name = "@w" + _Params.Count;
            _Params.Add(name, value);
            return name;
        }

        /// <summary>
        /// 算出不含实体参数的表达式的值
        /// </summary>
        private object Eval(Expression e)
        {
            if (HasParam(e)) throw new NotSupportedException("不支持的查询条件：" + e);
            // Constants are returned directly, without compiling anything.
            if (e is ConstantExpression c) return c.Value;
            // The result is boxed so value types fit Func<object>, then the lambda is compiled and
            // invoked once. Captured variables are read at this moment, so later changes to them
            // do not affect the built condition.
            return Expression.Lambda<Func<object>>(Expression.Convert(e, typeof(object))).Compile()();
        }

        private bool HasParam(Expression e)
        {
            var finder = new ParamFinder(_Param);
            finder.Visit(e);
            // Found is true if the target parameter appears anywhere in e.
            return finder.Found;
        }

        private class ParamFinder : ExpressionVisitor
        {
            private readonly ParameterExpression _Target;
            public bool Found;
            public ParamFinder(ParameterExpression target) { _Target = target; }
            protected override Expression VisitParameter(ParameterExpression node)
            {
                // Parameters are compared by reference, so an inner lambda's parameter with the
                // same name is not mistaken for the entity.
                if (node == _Target) Found = true;
                return node;
            }
        }

        #endregion
    }
}
