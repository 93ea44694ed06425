-- 新操作员的默认数据: 账户与账目类型 (MariaDB)
-- ALDataManager.ImportDefaultData 以当前操作员的 Id 作参数 OperatorId 执行本文件;
-- 账户归当前操作员, 已有同名账户时跳过;
-- 账目类型为公共模版(IsPublic = 1, 所有操作员可见, 不属于任何操作员: OperatorId 为 NULL), 账目类型名称全库唯一, 已有同名类型时跳过。

-- 默认账户
INSERT INTO TAccount (Id, ActName, ActNamePY, Remark, Balance, UseCount, OperatorId, AddTime, LastTime)
SELECT UUID(), '现金', 'XJ', NULL, 0, 0, ?OperatorId, NOW(), NOW() FROM DUAL
WHERE NOT EXISTS (SELECT 1 FROM TAccount WHERE OperatorId = ?OperatorId AND ActName = '现金');
INSERT INTO TAccount (Id, ActName, ActNamePY, Remark, Balance, UseCount, OperatorId, AddTime, LastTime)
SELECT UUID(), '银行卡', 'YHK', NULL, 0, 0, ?OperatorId, NOW(), NOW() FROM DUAL
WHERE NOT EXISTS (SELECT 1 FROM TAccount WHERE OperatorId = ?OperatorId AND ActName = '银行卡');

-- 默认账目类型: Category 1 公共类型, 2 支出, 3 收入
INSERT INTO TConsumeType (Id, TypeName, TypeNamePY, UseCount, Category, IsPublic, Remark, OperatorId, LastTime, AddTime)
SELECT UUID(), '餐饮', 'CY', 0, 2, 1, NULL, NULL, NOW(), NOW() FROM DUAL
WHERE NOT EXISTS (SELECT 1 FROM TConsumeType WHERE TypeName = '餐饮');
INSERT INTO TConsumeType (Id, TypeName, TypeNamePY, UseCount, Category, IsPublic, Remark, OperatorId, LastTime, AddTime)
SELECT UUID(), '交通', 'JT', 0, 2, 1, NULL, NULL, NOW(), NOW() FROM DUAL
WHERE NOT EXISTS (SELECT 1 FROM TConsumeType WHERE TypeName = '交通');
INSERT INTO TConsumeType (Id, TypeName, TypeNamePY, UseCount, Category, IsPublic, Remark, OperatorId, LastTime, AddTime)
SELECT UUID(), '购物', 'GW', 0, 2, 1, NULL, NULL, NOW(), NOW() FROM DUAL
WHERE NOT EXISTS (SELECT 1 FROM TConsumeType WHERE TypeName = '购物');
INSERT INTO TConsumeType (Id, TypeName, TypeNamePY, UseCount, Category, IsPublic, Remark, OperatorId, LastTime, AddTime)
SELECT UUID(), '工资', 'GZ', 0, 3, 1, NULL, NULL, NOW(), NOW() FROM DUAL
WHERE NOT EXISTS (SELECT 1 FROM TConsumeType WHERE TypeName = '工资');
INSERT INTO TConsumeType (Id, TypeName, TypeNamePY, UseCount, Category, IsPublic, Remark, OperatorId, LastTime, AddTime)
SELECT UUID(), '其它收入', 'QTSR', 0, 3, 1, NULL, NULL, NOW(), NOW() FROM DUAL
WHERE NOT EXISTS (SELECT 1 FROM TConsumeType WHERE TypeName = '其它收入');
INSERT INTO TConsumeType (Id, TypeName, TypeNamePY, UseCount, Category, IsPublic, Remark, OperatorId, LastTime, AddTime)
SELECT UUID(), '转账', 'ZZ', 0, 1, 1, NULL, NULL, NOW(), NOW() FROM DUAL
WHERE NOT EXISTS (SELECT 1 FROM TConsumeType WHERE TypeName = '转账');
INSERT INTO TConsumeType (Id, TypeName, TypeNamePY, UseCount, Category, IsPublic, Remark, OperatorId, LastTime, AddTime)
SELECT UUID(), '对账', 'DZ', 0, 1, 1, NULL, NULL, NOW(), NOW() FROM DUAL
WHERE NOT EXISTS (SELECT 1 FROM TConsumeType WHERE TypeName = '对账');
