-- Rows a new installation needs. Loaded after schema.sql.

-- The system administrators' group (FixGroupEnum.SysAdministrator) and the admin user, password "admin" (DES).
INSERT IGNORE INTO Sys_UserGroup (sGroupId, sGroupName, bActived) VALUES ('SysAdministrator', '系统管理员', 1);
INSERT IGNORE INTO Sys_User (sUserId, sUserName, sPsw, sUserGroup, sUserDept, bActived) VALUES ('admin', '系统管理员', 'QYKELrI31Q8=', 'SysAdministrator', '', 1);

-- Licence types (nLicType): 1 the licence, 2 its extension (CdmSpecial.探矿权); the intake lists read their items by these ids.
INSERT IGNORE INTO Biz_LicType (nTypeId, sTypeName) VALUES (1, '房屋拆迁许可证'), (2, '房屋拆迁许可证延期');

-- Acceptance types (nAccpetType): 1 whole, 2 partial, as the acceptance file names say.
INSERT IGNORE INTO Biz_AcceptType (nTypeId, sTypeName) VALUES (1, '整体验收'), (2, '分块验收');

-- Levels of the organisations (Biz_OrgaLevel.nLevelId is one numbering for all kinds; sLevelType as the forms ask for it).
INSERT IGNORE INTO Biz_OrgaLevel (nLevelId, sLevelName, sLevelType) VALUES
  (1, '一级', 'evaluateorga'), (2, '二级', 'evaluateorga'), (3, '三级', 'evaluateorga'),
  (4, '一级', 'constructorga'), (5, '二级', 'constructorga'), (6, '三级', 'constructorga'),
  (7, '一级', 'baniorga'), (8, '二级', 'baniorga'), (9, '三级', 'baniorga'),
  (13, '一级', 'shejiziz'), (14, '二级', 'shejiziz'), (15, '三级', 'shejiziz');

-- Kinds of points given to the organisations (nDisposeTypeId 1 to 4, the four columns of the yearly reports).
INSERT IGNORE INTO Biz_DisposeType (nDisposeTypeId, sDisposeType, bUsed) VALUES
  (1, '日常检查', 1), (2, '投诉处理', 1), (3, '表彰奖励', 1), (4, '其他', 1);

-- Ways of compensation (nExpiationType) and land grades (nGroundLevel) of the project items.
INSERT IGNORE INTO Biz_ExpiationType (nTypeId, sTypeName) VALUES (1, '货币补偿'), (2, '产权调换'), (3, '货币补偿与产权调换相结合');
INSERT IGNORE INTO Biz_GroundLevel (nTypeId, sTypeName) VALUES (1, '一级'), (2, '二级'), (3, '三级'), (4, '四级');

-- Items of the building site checks (listed where bVoid <> 0).
INSERT IGNORE INTO Biz_ConstructDynamicCheckItem (nid, sName, bVoid) VALUES
  (1, '许可证件公示', 1), (2, '安全防护措施', 1), (3, '扬尘污染防治', 1), (4, '文明施工', 1), (5, '人员持证上岗', 1);

-- The file lists offered at intake and at acceptance, names separated by '|'.
INSERT IGNORE INTO Sys_Parameter (sParameterName, sValue) VALUES
  ('SysPara_LicFileListItem', '房屋拆迁许可证申请书|建设项目批准文件|建设用地规划许可证|国有土地使用权批准文件|拆迁计划和拆迁方案|拆迁补偿安置资金证明'),
  ('SysPara_LicFileListItem_Delay', '房屋拆迁许可证延期申请书|原房屋拆迁许可证|延期理由说明'),
  ('SysPara_CAFileListItem', '拆迁验收申请书|房屋拆迁许可证|拆除施工合同|拆迁补偿安置协议|拆除现场照片'),
  ('SysPara_CAFileListItem_Sub', '分块验收申请书|房屋拆迁许可证|分块范围图|拆迁补偿安置协议|拆除现场照片');
