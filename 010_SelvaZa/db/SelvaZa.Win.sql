-- SelvaZa.Win 库：010_SelvaZa/src/DBModel 中各实体的表（表名为类名，字段名取自 EntityAttribute.ColumnName）
-- 可重复执行（IF NOT EXISTS）
CREATE TABLE IF NOT EXISTS `Sys_Role` (
  `Id` varchar(50) NOT NULL,
  `RoleName` varchar(200) NOT NULL,
  `RoleNamePY` varchar(200) NULL,
  `Remark` varchar(1000) NULL,
  `AddTime` datetime NOT NULL DEFAULT CURRENT_TIMESTAMP,
  `AddUserId` varchar(50) NULL,
  `AddHost` varchar(200) NULL,
  `LastTime` datetime NULL,
  `LastHost` varchar(200) NULL,
  `LastUserId` varchar(50) NULL,
  PRIMARY KEY (`Id`)
);
CREATE TABLE IF NOT EXISTS `Sys_Menu` (
  `Id` varchar(50) NOT NULL,
  `PId` varchar(50) NULL,
  `MenuCaption` varchar(200) NOT NULL,
  `MenuName` varchar(200) NULL,
  `IsModalForm` tinyint(1) NOT NULL DEFAULT 0,
  `MenuLevel` int NULL,
  `IsMenu` tinyint(1) NOT NULL DEFAULT 0,
  `OrderNo` int NOT NULL DEFAULT 0,
  `Remark` varchar(1000) NULL,
  `AddTime` datetime NOT NULL DEFAULT CURRENT_TIMESTAMP,
  `AddUserId` varchar(50) NULL,
  `AddHost` varchar(200) NULL,
  `LastTime` datetime NULL,
  `LastHost` varchar(200) NULL,
  `LastUserId` varchar(50) NULL,
  PRIMARY KEY (`Id`)
);
CREATE TABLE IF NOT EXISTS `Sys_Role_Menu` (
  `Id` varchar(50) NOT NULL,
  `PId` varchar(50) NULL,
  `RoleId` varchar(50) NOT NULL,
  `MenuId` varchar(50) NULL,
  `MenuCaption` varchar(200) NULL,
  `MenuName` varchar(200) NULL,
  `IsMenuSplit` tinyint(1) NOT NULL DEFAULT 0,
  `ControlRights` varchar(1000) NULL,
  `OrderNo` int NOT NULL DEFAULT 0,
  `IsMenu` tinyint(1) NOT NULL DEFAULT 0,
  `IsModalForm` tinyint(1) NOT NULL DEFAULT 0,
  `ToolBarVisible` tinyint(1) NOT NULL DEFAULT 0,
  `ToolBarCaption` varchar(200) NULL,
  `ToolBarIcon` varchar(200) NULL,
  `ToolBarOrderNo` int NOT NULL DEFAULT 0,
  `ToolBarSplit` tinyint(1) NOT NULL DEFAULT 0,
  `AddTime` datetime NOT NULL DEFAULT CURRENT_TIMESTAMP,
  `AddUserId` varchar(50) NULL,
  `AddHost` varchar(200) NULL,
  `LastTime` datetime NULL,
  `LastHost` varchar(200) NULL,
  `LastUserId` varchar(50) NULL,
  PRIMARY KEY (`Id`)
);
CREATE TABLE IF NOT EXISTS `Sys_GridColumn` (
  `Id` varchar(50) NOT NULL,
  `FormName` varchar(200) NOT NULL,
  `DgvName` varchar(200) NOT NULL,
  `ColumnIndex` int NOT NULL DEFAULT 0,
  `ColumnName` varchar(200) NOT NULL,
  `ColumnTitle` varchar(200) NOT NULL,
  `ColumnType` varchar(200) NOT NULL,
  `ColumnWidth` int NOT NULL DEFAULT 0,
  `Alignment` varchar(200) NULL,
  `IsReadOnly` tinyint(1) NOT NULL DEFAULT 0,
  `IsVisible` tinyint(1) NOT NULL DEFAULT 0,
  `IsAdSearch` tinyint(1) NOT NULL DEFAULT 0,
  `DataType` varchar(200) NULL,
  `AutoSizeMode` varchar(200) NULL,
  `FormatStr` varchar(200) NULL,
  `Remark` varchar(1000) NULL,
  `AddTime` datetime NOT NULL DEFAULT CURRENT_TIMESTAMP,
  `AddUserId` varchar(50) NULL,
  `AddHost` varchar(200) NULL,
  `LastTime` datetime NULL,
  `LastHost` varchar(200) NULL,
  `LastUserId` varchar(50) NULL,
  PRIMARY KEY (`Id`)
);
CREATE TABLE IF NOT EXISTS `Sys_GridCombox` (
  `Id` varchar(50) NOT NULL,
  `FormName` varchar(200) NOT NULL,
  `TextBoxName` varchar(200) NOT NULL,
  `MaxRowCount` tinyint unsigned NOT NULL DEFAULT 0,
  `RetrunTagField` varchar(200) NULL,
  `ReturnTextField` varchar(200) NOT NULL,
  `AutoSizeColumnsMode` varchar(200) NULL,
  `IsAnyKeyShow` tinyint(1) NOT NULL DEFAULT 0,
  `IsAutoSelected` tinyint(1) NOT NULL DEFAULT 0,
  `KeyPressMinlength` tinyint unsigned NOT NULL DEFAULT 0,
  `IsSendTabKey` tinyint(1) NOT NULL DEFAULT 0,
  `Remark` varchar(1000) NULL,
  `IsUse` tinyint(1) NOT NULL DEFAULT 0,
  `AddTime` datetime NOT NULL DEFAULT CURRENT_TIMESTAMP,
  `AddUserId` varchar(50) NULL,
  `AddHost` varchar(200) NULL,
  `LastTime` datetime NULL,
  `LastHost` varchar(200) NULL,
  `LastUserId` varchar(50) NULL,
  PRIMARY KEY (`Id`)
);
CREATE TABLE IF NOT EXISTS `Sys_GridCombox_Column` (
  `Id` varchar(50) NOT NULL,
  `MainId` varchar(50) NOT NULL,
  `ColumnIndex` int NOT NULL DEFAULT 0,
  `ColumnCaption` varchar(200) NOT NULL,
  `FiledName` varchar(200) NOT NULL,
  `IsVisible` tinyint(1) NOT NULL DEFAULT 0,
  `ColumnWidth` int NOT NULL DEFAULT 0,
  `FormatStr` varchar(200) NULL,
  `Alignment` varchar(200) NULL,
  `AutoSizeMode` varchar(200) NULL,
  `ColumnType` varchar(200) NOT NULL,
  `AddTime` datetime NOT NULL DEFAULT CURRENT_TIMESTAMP,
  `AddUserId` varchar(50) NULL,
  `AddHost` varchar(200) NULL,
  `LastTime` datetime NULL,
  `LastHost` varchar(200) NULL,
  `LastUserId` varchar(50) NULL,
  PRIMARY KEY (`Id`)
);
CREATE TABLE IF NOT EXISTS `Sys_ADRecord` (
  `Id` varchar(50) NOT NULL,
  `FormName` varchar(200) NOT NULL,
  `DgvName` varchar(200) NOT NULL,
  `Caption` varchar(200) NOT NULL,
  `CaptionCode` varchar(200) NOT NULL,
  `IsPublic` tinyint(1) NOT NULL DEFAULT 0,
  `UserId` varchar(50) NOT NULL,
  `LastUseTime` datetime NOT NULL DEFAULT CURRENT_TIMESTAMP,
  PRIMARY KEY (`Id`)
);
CREATE TABLE IF NOT EXISTS `Sys_ADRecord_Detail` (
  `Id` varchar(50) NOT NULL,
  `RecordId` varchar(50) NULL,
  `FieldName` varchar(200) NULL,
  `CompareSignStr` varchar(200) NULL,
  `SearchValue` varchar(1000) NULL,
  `ConnectorSignStr` varchar(200) NULL,
  `DataTypeStr` varchar(200) NULL,
  `OrderNo` int NOT NULL DEFAULT 0,
  PRIMARY KEY (`Id`)
);

-- 示例数据（可重复执行：INSERT IGNORE，编号固定）：几个菜单、一个角色与它的菜单树，
-- 以及表格列维护（FrmGridColumn.dgv）、角色菜单（FrmRoleMenu.dgvRoleMenu）与示例程序（FrmDemo.dgvMenu）的表格列
SET NAMES utf8mb4;
INSERT IGNORE INTO `Sys_Menu` (`Id`, `PId`, `MenuCaption`, `MenuName`, `IsModalForm`, `IsMenu`, `OrderNo`) VALUES
  ('menu-sys', NULL, '系统管理', NULL, 0, 0, 1),
  ('menu-role', 'menu-sys', '角色菜单', 'FrmRoleMenu', 1, 1, 1),
  ('menu-gridcol', 'menu-sys', '表格列设置', 'FrmGridColumn', 1, 1, 2),
  ('menu-demo-cat', NULL, '示例', NULL, 0, 0, 2),
  ('menu-demo', 'menu-demo-cat', '示例窗体', 'FrmDemo', 0, 1, 1);
INSERT IGNORE INTO `Sys_Role` (`Id`, `RoleName`) VALUES ('role-admin', '管理员');
INSERT IGNORE INTO `Sys_Role_Menu` (`Id`, `PId`, `RoleId`, `MenuId`, `MenuCaption`, `MenuName`, `IsMenu`, `IsModalForm`, `OrderNo`, `ToolBarVisible`, `ToolBarCaption`, `ToolBarOrderNo`) VALUES
  ('rm-sys', NULL, 'role-admin', NULL, '系统管理', NULL, 0, 0, 0, 0, NULL, 0),
  ('rm-role', 'rm-sys', 'role-admin', 'menu-role', '角色菜单', 'FrmRoleMenu', 1, 1, 0, 1, '角色', 1),
  ('rm-gridcol', 'rm-sys', 'role-admin', 'menu-gridcol', '表格列设置', 'FrmGridColumn', 1, 1, 1, 0, NULL, 0);
INSERT IGNORE INTO `Sys_GridColumn` (`Id`, `FormName`, `DgvName`, `ColumnIndex`, `ColumnName`, `ColumnTitle`, `ColumnType`, `ColumnWidth`, `IsReadOnly`, `IsVisible`, `IsAdSearch`, `DataType`) VALUES
  ('gc-fgc-00', 'FrmGridColumn', 'dgv', 0, 'FormName', '窗体名称', 'TextBox', 130, 1, 1, 1, 'String'),
  ('gc-fgc-01', 'FrmGridColumn', 'dgv', 1, 'DgvName', '表格名称', 'TextBox', 100, 1, 1, 1, 'String'),
  ('gc-fgc-02', 'FrmGridColumn', 'dgv', 2, 'ColumnIndex', '序号', 'TextBox', 50, 1, 1, 1, 'Int32'),
  ('gc-fgc-03', 'FrmGridColumn', 'dgv', 3, 'ColumnName', '列名', 'TextBox', 110, 1, 1, 1, 'String'),
  ('gc-fgc-04', 'FrmGridColumn', 'dgv', 4, 'ColumnTitle', '标题', 'TextBox', 100, 1, 1, 1, 'String'),
  ('gc-fgc-05', 'FrmGridColumn', 'dgv', 5, 'ColumnType', '列类型', 'TextBox', 80, 1, 1, 0, NULL),
  ('gc-fgc-06', 'FrmGridColumn', 'dgv', 6, 'ColumnWidth', '宽度', 'TextBox', 50, 1, 1, 0, NULL),
  ('gc-fgc-07', 'FrmGridColumn', 'dgv', 7, 'IsVisible', '显示', 'CheckBox', 50, 1, 1, 0, NULL),
  ('gc-fgc-08', 'FrmGridColumn', 'dgv', 8, 'IsReadOnly', '只读', 'CheckBox', 50, 1, 1, 0, NULL),
  ('gc-fgc-09', 'FrmGridColumn', 'dgv', 9, 'IsAdSearch', '可搜索', 'CheckBox', 60, 1, 1, 0, NULL),
  ('gc-fgc-10', 'FrmGridColumn', 'dgv', 10, 'DataType', '数据类型', 'TextBox', 80, 1, 1, 0, NULL),
  ('gc-frm-00', 'FrmRoleMenu', 'dgvRoleMenu', 0, 'MenuCaption', '菜单标题', 'TextBox', 120, 1, 1, 0, NULL),
  ('gc-frm-01', 'FrmRoleMenu', 'dgvRoleMenu', 1, 'MenuName', '窗体名称', 'TextBox', 120, 1, 1, 0, NULL),
  ('gc-frm-02', 'FrmRoleMenu', 'dgvRoleMenu', 2, 'OrderNo', '序号', 'TextBox', 50, 1, 1, 0, NULL),
  ('gc-frm-03', 'FrmRoleMenu', 'dgvRoleMenu', 3, 'IsModalForm', '模态', 'CheckBox', 50, 1, 1, 0, NULL),
  ('gc-frm-04', 'FrmRoleMenu', 'dgvRoleMenu', 4, 'ToolBarVisible', '工具栏', 'CheckBox', 60, 1, 1, 0, NULL),
  ('gc-frm-05', 'FrmRoleMenu', 'dgvRoleMenu', 5, 'ToolBarCaption', '工具栏标题', 'TextBox', 100, 1, 1, 0, NULL),
  ('gc-frm-06', 'FrmRoleMenu', 'dgvRoleMenu', 6, 'ControlRights', '权限参数', 'TextBox', 150, 1, 1, 0, NULL),
  ('gc-demo-00', 'FrmDemo', 'dgvMenu', 0, 'MenuCaption', '菜单标题', 'TextBox', 0, 1, 1, 0, NULL),
  ('gc-demo-01', 'FrmDemo', 'dgvMenu', 1, 'MenuName', '窗体名称', 'TextBox', 0, 1, 1, 0, NULL);
