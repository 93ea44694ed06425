-- 新操作员的默认数据: 账户与账目类型 (MariaDB)
-- ALDataManager.ImportDefaultData 以当前操作员的 Id 作参数 OperatorId 执行本文件;
-- 已有同名账户或同名账目类型时跳过该行。

-- 默认账户
INSERT INTO TAccount (Id, ActName, ActNamePY, Remark, Balance, UseCount, OperatorId, AddTime, LastTime)
SELECT UUID(), '现金', 'XJ', NULL, 0, 0, ?OperatorId, NOW(), NOW() FROM DUAL
WHERE NOT EXISTS (SELECT 1 FROM TAccount WHERE OperatorId = ?OperatorId AND ActName = '现金');
INSERT INTO TAccount (Id, ActName, ActNamePY, Remark, Balance, UseCount, OperatorId, AddTime, LastTime)
SELECT UUID(), '银行卡', 'YHK', NULL, 0, 0, ?OperatorId, NOW(), NOW() FROM DUAL
WHERE NOT EXISTS (SELECT 1 FROM TAccount WHERE OperatorId = ?OperatorId AND ActName = '银行卡');

-- 默认账目类型: Category 1 公共类型, 2 支出, 3 收入
INSERT INTO TConsumeType (Id, TypeName, TypeNamePY, UseCount, Category, IsPublic, Remark, OperatorId, LastTime, AddTime)
SELECT UUID(), '餐饮', 'CY', 0, 2, 0, NULL, ?OperatorId, NOW(), NOW() FROM DUAL
WHERE NOT EXISTS (SELECT 1 FROM TConsumeType WHERE TypeName = '餐饮' AND (OperatorId = ?OperatorId OR IsPublic = 1));
INSERT INTO TConsumeType (Id, TypeName, TypeNamePY, UseCount, Category, IsPublic, Remark, OperatorId, LastTime, AddTime)
SELECT UUID(), '交通', 'JT', 0, 2, 0, NULL, ?OperatorId, NOW(), NOW() FROM DUAL
WHERE NOT EXISTS (SELECT 1 FROM TConsumeType WHERE TypeName = '交通' AND (OperatorId = ?OperatorId OR IsPublic = 1));
INSERT INTO TConsumeType (Id, TypeName, TypeNamePY, UseCount, Category, IsPublic, Remark, OperatorId, LastTime, AddTime)
SELECT UUID(), '购物', 'GW', 0, 2, 0, NULL, ?OperatorId, NOW(), NOW() FROM DUAL
WHERE NOT EXISTS (SELECT 1 FROM TConsumeType WHERE TypeName = '购物' AND (OperatorId = ?OperatorId OR IsPublic = 1));
INSERT INTO TConsumeType (Id, TypeName, TypeNamePY, UseCount, Category, IsPublic, Remark, OperatorId, LastTime, AddTime)
SELECT UUID(), '工资', 'GZ', 0, 3, 0, NULL, ?OperatorId, NOW(), NOW() FROM DUAL
WHERE NOT EXISTS (SELECT 1 FROM TConsumeType WHERE TypeName = '工资' AND (OperatorId = ?OperatorId OR IsPublic = 1));
INSERT INTO TConsumeType (Id, TypeName, TypeNamePY, UseCount, Category, IsPublic, Remark, OperatorId, LastTime, AddTime)
SELECT UUID(), '其它收入', 'QTSR', 0, 3, 0, NULL, ?OperatorId, NOW(), NOW() FROM DUAL
WHERE NOT EXISTS (SELECT 1 FROM TConsumeType WHERE TypeName = '其它收入' AND (OperatorId = ?OperatorId OR IsPublic = 1));
INSERT INTO TConsumeType (Id, TypeName, TypeNamePY, UseCount, Category, IsPublic, Remark, OperatorId, LastTime, AddTime)
SELECT UUID(), '转账', 'ZZ', 0, 1, 0, NULL, ?OperatorId, NOW(), NOW() FROM DUAL
WHERE NOT EXISTS (SELECT 1 FROM TConsumeType WHERE TypeName = '转账' AND (OperatorId = ?OperatorId OR IsPublic = 1));
INSERT INTO TConsumeType (Id, TypeName, TypeNamePY, UseCount, Category, IsPublic, Remark, OperatorId, LastTime, AddTime)
SELECT UUID(), '对账', 'DZ', 0, 1, 0, NULL, ?OperatorId, NOW(), NOW() FROM DUAL
WHERE NOT EXISTS (SELECT 1 FROM TConsumeType WHERE TypeName = '对账' AND (OperatorId = ?OperatorId OR IsPublic = 1));
