-- SelvaZa.AccountManager.DBModel 实体的表 (MariaDB)
-- tools/setup.sh 将本文件载入 SelvaZa.AccountManager 数据库; 可重复运行。
-- 表名为实体类名, 字段与主键取自实体的 EntityAttribute (ColumnName, IsPrimaryKey, IsNotNull)。
SET NAMES utf8mb4;

-- 账户
CREATE TABLE IF NOT EXISTS TAccount (
  Id               VARCHAR(50)    NOT NULL,
  AccountName      VARCHAR(50)    NOT NULL,
  AccountNameCode  VARCHAR(50)    NULL,
  Balance          DECIMAL(18,2)  NOT NULL DEFAULT 0,
  UseCount         INT            NOT NULL DEFAULT 0,
  Remark           VARCHAR(200)   NULL,
  IsDel            TINYINT(1)     NOT NULL DEFAULT 0,
  AddTime          DATETIME       NOT NULL,
  AddUserId        VARCHAR(50)    NULL,
  AddHost          VARCHAR(50)    NULL,
  LastTime         DATETIME       NULL,
  LastHost         VARCHAR(50)    NULL,
  LastUserId       VARCHAR(50)    NULL,
  PRIMARY KEY (Id)
);

-- 收支记录
CREATE TABLE IF NOT EXISTS TConsume (
  Id               VARCHAR(50)    NOT NULL,
  ConsumeDate      DATETIME       NOT NULL,
  ConsumeName      VARCHAR(100)   NULL,
  ConsumeTypeId    VARCHAR(50)    NULL,
  ConsumeTypeName  VARCHAR(50)    NULL,
  BalanceTypeId    INT            NOT NULL DEFAULT 0,
  BalanceTypeName  VARCHAR(50)    NOT NULL,
  AccountId        VARCHAR(50)    NOT NULL,
  AccountName      VARCHAR(50)    NOT NULL,
  Amount           DECIMAL(18,2)  NOT NULL DEFAULT 0,
  Balance          DECIMAL(18,2)  NOT NULL DEFAULT 0,
  IsIncome         TINYINT(1)     NOT NULL DEFAULT 0,
  IsCancel         TINYINT(1)     NOT NULL DEFAULT 0,
  CancelRemark     VARCHAR(200)   NULL,
  RelationlId      VARCHAR(50)    NULL,
  Remark           VARCHAR(200)   NULL,
  AddTime          DATETIME(3)    NOT NULL,
  AddUserId        VARCHAR(50)    NULL,
  AddHost          VARCHAR(50)    NULL,
  LastTime         DATETIME       NULL,
  LastHost         VARCHAR(50)    NULL,
  LastUserId       VARCHAR(50)    NULL,
  PRIMARY KEY (Id)
);

-- 账目类型
CREATE TABLE IF NOT EXISTS TConsumeType (
  Id               VARCHAR(50)    NOT NULL,
  PId              VARCHAR(50)    NULL,
  TypeName         VARCHAR(50)    NOT NULL,
  TypeNamePY       VARCHAR(50)    NULL,
  TypeNameWB       VARCHAR(50)    NULL,
  UseCount         INT            NOT NULL DEFAULT 0,
  Remark           VARCHAR(200)   NULL,
  IsType           TINYINT(1)     NOT NULL DEFAULT 0,
  OrderNo          INT            NOT NULL DEFAULT 0,
  IsBalanceOut     TINYINT(1)     NOT NULL DEFAULT 0,
  IsBalanceIn      TINYINT(1)     NOT NULL DEFAULT 0,
  AddTime          DATETIME       NOT NULL,
  AddUserId        VARCHAR(50)    NULL,
  AddHost          VARCHAR(50)    NULL,
  LastTime         DATETIME       NULL,
  LastHost         VARCHAR(50)    NULL,
  LastUserId       VARCHAR(50)    NULL,
  PRIMARY KEY (Id)
);

-- 账目类型树
CREATE TABLE IF NOT EXISTS TConsumeTypeTree (
  Id               VARCHAR(50)    NOT NULL,
  PId              VARCHAR(50)    NOT NULL,
  TreeName         VARCHAR(50)    NOT NULL,
  ConsumeTypeId    VARCHAR(50)    NULL,
  ConsumeTypeName  VARCHAR(50)    NULL,
  AddTime          DATETIME       NOT NULL,
  AddUserId        VARCHAR(50)    NULL,
  AddHost          VARCHAR(50)    NULL,
  LastTime         DATETIME       NULL,
  LastHost         VARCHAR(50)    NULL,
  LastUserId       VARCHAR(50)    NULL,
  PRIMARY KEY (Id)
);

-- 字典: 主键为 DictKey 与 DictValue
CREATE TABLE IF NOT EXISTS TDictionary (
  DictKey          INT            NOT NULL,
  DictKeyPrompt    VARCHAR(50)    NULL,
  DictValue        INT            NOT NULL,
  DictValuePrompt  VARCHAR(50)    NULL,
  Remark           VARCHAR(200)   NULL,
  PRIMARY KEY (DictKey, DictValue)
);

-- 用户
CREATE TABLE IF NOT EXISTS TUser (
  Id               VARCHAR(50)    NOT NULL,
  UserName         VARCHAR(50)    NOT NULL,
  LoginName        VARCHAR(50)    NOT NULL,
  LoginPwd         VARCHAR(50)    NOT NULL,
  RoleId           VARCHAR(50)    NOT NULL,
  LoginCount       INT            NOT NULL DEFAULT 0,
  LastLoginTime    DATETIME       NULL,
  IsUse            TINYINT(1)     NOT NULL DEFAULT 0,
  IsManager        TINYINT(1)     NOT NULL DEFAULT 0,
  AddTime          DATETIME       NOT NULL,
  LastTime         DATETIME       NULL,
  PRIMARY KEY (Id)
);
