/*
 * Reads and writes roles, each role's menu tree and the menu catalogue through the inherited DB
 * object, and returns ApiResult messages for the UI. The rows of a role's tree share its RoleId,
 * and item rows hang under category rows through PId. Adds and edits check their input first and
 * write only when the check passes. Deletes report success only when exactly one row was removed.
 */
using System.Collections.Generic;
using System.Data;
using SelvaZa.DbCore;
using SelvaZa.DBModel;
using SelvaZa.Utils;
using SelvaZa.Utils.Helpers;
using SelvaZa.Win.DB;

namespace SelvaZa.Win.MenuRole
{
    /// <summary>
    /// 角色（Sys_Role）、角色的菜单树（Sys_Role_Menu）与菜单（Sys_Menu）的数据库操作
    /// 角色的菜单树中 IsMenu=false 的行是分类，IsMenu=true 的行是分类下的菜单项目；ToolBarVisible 的菜单项目也列在工具栏菜单中
    /// </summary>
    internal class MenuRoleBLL : BLLBase
    {
        #region 角色

        /// <summary>
        /// 所有角色，按名称排序
        /// </summary>
        public DataTable RoleGetData()
        {
            var qc = DB.CreateQuery<Sys_Role>();
            qc.OrderBy(s => s.RoleName);
            return DB.Query(qc).ToDataTable();
        }

        /// <summary>
        /// 验证角色：名称不能为空、不能重复（编辑时不与自身比较）
        /// </summary>
        private ApiResult VerifyRole(Sys_Role model)
        {
            if (model == null) return ApiResult.RetErr("没有角色");
            if (model.RoleName.IsEmpty()) return ApiResult.RetErr("角色名称不能为空");
            // Excluding the model's own Id lets an edit keep an unchanged name, while any other
            // row with the same name still fails the check.
            if (DB.QueryExist<Sys_Role>(s => s.RoleName == model.RoleName && s.Id != model.Id))
                return ApiResult.RetErr("角色名称重复");
            return ApiResult.RetOK("保存成功");
        }

        public ApiResult RoleAdd(Sys_Role model)
        {
            var vr = VerifyRole(model);
            // The ApiResult is tested through its bool conversion, so the insert runs only when it
            // converts to true. The same result and its message are returned either way.
            if (vr) DB.Insert(model);
            return vr;
        }

        public ApiResult RoleEdit(Sys_Role model)
        {
            var vr = VerifyRole(model);
            if (vr) DB.Update(model);
            return vr;
        }

        /// <summary>
        /// 删除角色与它的菜单树
        /// </summary>
        public ApiResult RoleDel(Sys_Role model)
        {
            string roleId = model.Id;
            // The role's menu rows, categories and items alike, are deleted before the role row
            // itself.
            DB.Delete<Sys_Role_Menu>(s => s.RoleId == roleId);
            // Success needs exactly one role row removed. An unknown Id deletes nothing and
            // reports failure.
            if (DB.Delete<Sys_Role>(s => s.Id == roleId).RowCount == 1)
                return ApiResult.RetOK("删除成功");
            return ApiResult.RetErr("删除失败");
        }

        #endregion

        #region 角色的菜单树

        /// <summary>
        /// 角色的菜单树（分类与菜单项目），按 OrderNo 排序
        /// </summary>
        public List<Sys_Role_Menu> TreeGetData(string roleId)
        {
            var qc = DB.CreateQuery<Sys_Role_Menu>();
            qc.WhereAnd(s => s.RoleId == roleId);
            qc.OrderBy(s => s.OrderNo);
            return DB.Query(qc).ToList(true);
        }

        /// <summary>
        /// 新增分类
        /// </summary>
        public ApiResult TreeAdd(Sys_Role_Menu model)
        {
            if (model.MenuCaption.IsEmpty()) return ApiResult.RetErr("分类名称不能为空");
            if (model.RoleId.IsEmpty()) return ApiResult.RetErr("没有角色");
            // IsMenu is left as the caller set it. AddRoleMenu is the path that forces it to true.
            DB.Insert(model);
            return ApiResult.RetOK("新增成功");
        }

        /// <summary>
        /// 修改节点（只写赋过值的字段：改名、移动、设为顶级）
        /// </summary>
        public ApiResult TreeEdit(Sys_Role_Menu model)
        {
            if (model.MenuCaption.IsEmpty()) return ApiResult.RetErr("名称不能为空");
            DB.Update(model);
            return ApiResult.RetOK("修改成功");
        }

        /// <summary>
        /// 删除节点；还有下级节点时不删
        /// </summary>
        public ApiResult TreeDel(Sys_Role_Menu model)
        {
            string id = model.Id;
            // Any row whose PId points at this node blocks the delete, so a category must be
            // emptied first and no child is left without its parent.
            if (DB.QueryExist<Sys_Role_Menu>(s => s.PId == id)) return ApiResult.RetErr("请先删除下级节点");
            if (DB.Delete<Sys_Role_Menu>(s => s.Id == id).RowCount == 1)
                return ApiResult.RetOK("删除成功");
            return ApiResult.RetErr("删除失败");
        }

        #endregion

        #region 角色的菜单项目

        /// <summary>
        /// 角色的菜单项目：isToolMenuData 时为工具栏菜单（按 ToolBarOrderNo 排序），否则为分类 treeId 下的菜单（按 OrderNo 排序）；
        /// searchText 不为空时只取标题或菜单名中含有它的
        /// </summary>
        public DataTable GetRoleMenus(string roleId, string treeId, string searchText, bool isToolMenuData)
        {
            var qc = DB.CreateQuery<Sys_Role_Menu>();
            // Only item rows (IsMenu true) of the role are listed, so categories never appear
            // here.
            qc.WhereAnd(s => s.RoleId == roleId && s.IsMenu);
            if (isToolMenuData)
            {
                // Toolbar mode ignores treeId and takes items from every category.
                qc.WhereAnd(s => s.ToolBarVisible);
                qc.OrderBy(s => s.ToolBarOrderNo);
            }
            else
            {
                qc.WhereAnd(s => s.PId == treeId);
                qc.OrderBy(s => s.OrderNo);
            }
            if (!searchText.IsEmpty())
            {
                // Trim drops outer spaces, so " ab " is matched as "%ab%" against the caption or
                // the menu name.
                string like = "%" + searchText.Trim() + "%";
                qc.WhereAnd(s => s.WEx_Like(s.MenuCaption, like) || s.WEx_Like(s.MenuName, like));
            }
            return DB.Query(qc).ToDataTable();
        }

        /// <summary>
        /// 验证菜单项目：标题不能为空
        /// </summary>
        private static ApiResult VerifyRoleMenu(Sys_Role_Menu model)
        {
            if (model == null) return ApiResult.RetErr("没有菜单");
            if (model.MenuCaption.IsEmpty()) return ApiResult.RetErr("菜单标题不能为空");
            return ApiResult.RetOK("保存成功");
        }

        /// <summary>
        /// 在角色的分类下新增菜单项目
        /// </summary>
        public ApiResult AddRoleMenu(Sys_Role_Menu model)
        {
            var vr = VerifyRoleMenu(model);
            if (!vr) return vr;
            string pId = model.PId, roleId = model.RoleId;
            // The parent must be an existing category (IsMenu false) of the same role. This stops
            // items nesting under other items or under another role's category.
            if (!DB.QueryExist<Sys_Role_Menu>(s => s.Id == pId && s.RoleId == roleId && !s.IsMenu))
                return ApiResult.RetErr("请选择一个菜单分类");
            // IsMenu is forced to true, so the row lists as an item whatever the caller passed.
            model.IsMenu = true;
            DB.Insert(model);
            return ApiResult.RetOK("新增成功");
        }

        public ApiResult EditRoleMenu(Sys_Role_Menu model)
        {
            var vr = VerifyRoleMenu(model);
            // Unlike AddRoleMenu, the edit does not check PId against a category.
            if (vr) DB.Update(model);
            return vr;
        }

        public ApiResult DelRoleMenu(Sys_Role_Menu model)
        {
            string id = model.Id;
            // Deletes by Id alone, without the child check that TreeDel makes.
            if (DB.Delete<Sys_Role_Menu>(s => s.Id == id).RowCount == 1)
                return ApiResult.RetOK("删除成功");
            return ApiResult.RetErr("删除失败");
        }

        #endregion

        #region 菜单

        /// <summary>
        /// 所有菜单（供选择），按 OrderNo 排序
        /// </summary>
        public List<Sys_Menu> GetMenuTree()
        {
            // Returns every Sys_Menu row, categories and items alike, in OrderNo order for the
            // selection tree.
            var qc = DB.CreateQuery<Sys_Menu>();
            qc.OrderBy(s => s.OrderNo);
            return DB.Query(qc).ToList(true);
        }

        #endregion
    }
}
