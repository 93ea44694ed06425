-- 记账程序(AccountManager)的表、视图与初始数据 (MariaDB)
-- tools/setup.sh 将本文件载入 AccountManager 数据库; 可重复运行。
-- 表名与列名即实体类名与属性名 (AccountManager.TableModel.Model)。
SET NAMES utf8mb4;

-- 操作员表
CREATE TABLE IF NOT EXISTS TOperator (
  Id          VARCHAR(36)  NOT NULL,
  Name        VARCHAR(50)  NULL,
  NamePY      VARCHAR(50)  NULL,
  LoginName   VARCHAR(50)  NULL,
  LoginPwd    VARCHAR(100) COLLATE utf8mb4_bin NULL,
  AddTime     DATETIME     NULL,
  LastTime    DATETIME     NULL,
  OperatorId  VARCHAR(36)  NULL,
  IsDel       TINYINT(1)   NOT NULL DEFAULT 0,
  PRIMARY KEY (Id)
);
-- 密码存为 "盐$哈希"(69 个字符): 已有的库也加宽此列
ALTER TABLE TOperator MODIFY LoginPwd VARCHAR(100) COLLATE utf8mb4_bin NULL;

-- 账户
CREATE TABLE IF NOT EXISTS TAccount (
  Id          VARCHAR(36)    NOT NULL,
  ActName     VARCHAR(50)    NULL,
  ActNamePY   VARCHAR(50)    NULL,
  Remark      VARCHAR(200)   NULL,
  Balance     DECIMAL(18,2)  NOT NULL DEFAULT 0,
  UseCount    INT            NOT NULL DEFAULT 0,
  OperatorId  VARCHAR(36)    NULL,
  AddTime     DATETIME       NULL,
  LastTime    DATETIME       NULL,
  PRIMARY KEY (Id)
);

-- 账目(消费)类型
CREATE TABLE IF NOT EXISTS TConsumeType (
  Id          VARCHAR(36)   NOT NULL,
  TypeName    VARCHAR(50)   NULL,
  TypeNamePY  VARCHAR(50)   NULL,
  UseCount    INT           NOT NULL DEFAULT 0,
  Category    INT           NOT NULL DEFAULT 0,
  IsPublic    TINYINT(1)    NOT NULL DEFAULT 0,
  Remark      VARCHAR(200)  NULL,
  OperatorId  VARCHAR(36)   NULL,
  LastTime    DATETIME      NULL,
  AddTime     DATETIME      NULL,
  PRIMARY KEY (Id)
);

-- 收支记录
CREATE TABLE IF NOT EXISTS TConsume (
  Id             VARCHAR(36)    NOT NULL,
  ConsumeName    VARCHAR(100)   NULL,
  ConsumeTypeId  VARCHAR(36)    NULL,
  BalanceTypeId  INT            NOT NULL DEFAULT 0,
  AccountId      VARCHAR(36)    NULL,
  Amount         DECIMAL(18,2)  NOT NULL DEFAULT 0,
  Balance        DECIMAL(18,2)  NOT NULL DEFAULT 0,
  Remark         VARCHAR(200)   NULL,
  ConsumeDate    DATETIME       NULL,
  IsCancel       TINYINT(1)     NOT NULL DEFAULT 0,
  AddTime        DATETIME(3)    NULL,
  LastTime       DATETIME       NULL,
  OperatorId     VARCHAR(36)    NULL,
  PRIMARY KEY (Id)
);

-- 字典表: DictKey 1 = 收支类别 (EnBalanceType), 2 = 账目类别 (EnConsumeTypeCategory)
CREATE TABLE IF NOT EXISTS TDictionary (
  DictKey          INT          NOT NULL,
  DictKeyPrompt    VARCHAR(50)  NULL,
  DictValue        INT          NOT NULL,
  DictValuePrompt  VARCHAR(50)  NULL,
  PRIMARY KEY (DictKey, DictValue)
);

-- 收支记录视图: 加上账目类型名称、收支类别名称与账户名称
CREATE OR REPLACE VIEW VConsume AS
SELECT c.Id, c.ConsumeName, c.ConsumeTypeId, t.TypeName AS ConsumeTypeName,
       c.BalanceTypeId, d.DictValuePrompt AS BalanceTypeName,
       c.AccountId, a.ActName AS AccountName,
       c.Amount, c.Balance, c.Remark, c.ConsumeDate, c.IsCancel,
       c.AddTime, c.LastTime, c.OperatorId
FROM TConsume c
LEFT JOIN TConsumeType t ON t.Id = c.ConsumeTypeId
LEFT JOIN TDictionary d ON d.DictKey = 1 AND d.DictValue = c.BalanceTypeId
LEFT JOIN TAccount a ON a.Id = c.AccountId;

-- 账目类型视图: 加上类别名称与所属操作员名称
CREATE OR REPLACE VIEW VConsumeType AS
SELECT t.Id, t.TypeName, t.TypeNamePY, t.UseCount, t.Category, t.IsPublic,
       d.DictValuePrompt AS CategoryName, t.Remark, t.OperatorId,
       o.Name AS OperatorName, t.LastTime, t.AddTime
FROM TConsumeType t
LEFT JOIN TDictionary d ON d.DictKey = 2 AND d.DictValue = t.Category
LEFT JOIN TOperator o ON o.Id = t.OperatorId;

-- 字典数据
INSERT IGNORE INTO TDictionary (DictKey, DictKeyPrompt, DictValue, DictValuePrompt) VALUES
  (1, '收支类别', 1001, '支出'),
  (1, '收支类别', 1002, '收入'),
  (1, '收支类别', 1003, '支出冲账'),
  (1, '收支类别', 1004, '收入冲账'),
  (1, '收支类别', 1005, '对账支出'),
  (1, '收支类别', 1006, '对账收入'),
  (1, '收支类别', 1007, '转账支出'),
  (1, '收支类别', 1008, '转账收入'),
  (2, '账目类别', 1, '公共类型'),
  (2, '账目类别', 2, '支出'),
  (2, '账目类别', 3, '收入');

-- 第一个操作员(管理员): 登录名 admin, 密码 123 (与新增操作员的默认密码相同)
INSERT IGNORE INTO TOperator (Id, Name, NamePY, LoginName, LoginPwd, AddTime, LastTime, OperatorId, IsDel)
VALUES ('00000000-0000-0000-0000-000000000001', '管理员', 'GLY', 'admin', '123', NOW(), NOW(), NULL, 0);

-- 管理员的默认数据(与 data/DefaultData.sql 导入的相同): 账户 现金、银行卡, 以及公共的默认账目类型(不属于任何操作员)
INSERT IGNORE INTO TAccount (Id, ActName, ActNamePY, Remark, Balance, UseCount, OperatorId, AddTime, LastTime) VALUES
  ('00000000-0000-0000-0001-000000000001', '现金', 'XJ', NULL, 0, 0, '00000000-0000-0000-0000-000000000001', NOW(), NOW()),
  ('00000000-0000-0000-0001-000000000002', '银行卡', 'YHK', NULL, 0, 0, '00000000-0000-0000-0000-000000000001', NOW(), NOW());
INSERT IGNORE INTO TConsumeType (Id, TypeName, TypeNamePY, UseCount, Category, IsPublic, Remark, OperatorId, LastTime, AddTime) VALUES
  ('00000000-0000-0000-0002-000000000001', '餐饮', 'CY', 0, 2, 1, NULL, NULL, NOW(), NOW()),
  ('00000000-0000-0000-0002-000000000002', '交通', 'JT', 0, 2, 1, NULL, NULL, NOW(), NOW()),
  ('00000000-0000-0000-0002-000000000003', '购物', 'GW', 0, 2, 1, NULL, NULL, NOW(), NOW()),
  ('00000000-0000-0000-0002-000000000004', '工资', 'GZ', 0, 3, 1, NULL, NULL, NOW(), NOW()),
  ('00000000-0000-0000-0002-000000000005', '其它收入', 'QTSR', 0, 3, 1, NULL, NULL, NOW(), NOW()),
  ('00000000-0000-0000-0002-000000000006', '转账', 'ZZ', 0, 1, 1, NULL, NULL, NOW(), NOW()),
  ('00000000-0000-0000-0002-000000000007', '对账', 'DZ', 0, 1, 1, NULL, NULL, NOW(), NOW());
