-- Tables of the program, MariaDB in place of SQL Server: one for every typed DataSet of Common.DataStructure
-- (named as it, with its columns) and the three the forms reach by SQL alone (Sys_GrantTo, Biz_PersonPoint, Sys_Parameter).
-- s… VARCHAR/TEXT, n…/d…/b…/dbl… DECIMAL (dates yyyyMMdd, flags 0/1), binary… LONGBLOB; keys are handed out by the program (MAX+1).

CREATE TABLE IF NOT EXISTS Biz_AcceptAudit (
  nId DECIMAL(18,0) NOT NULL,
  dFirtCheck DECIMAL(18,0),
  dThirdCheck DECIMAL(18,0),
  nAcceptItemId DECIMAL(18,0),
  sFirstCheck TEXT,
  sThirdCheck TEXT,
  sFirstMan VARCHAR(255),
  sSecondMan VARCHAR(255),
  sSecondCheck TEXT,
  dSecondCheck DECIMAL(18,0),
  sThirdMan VARCHAR(255),
  PRIMARY KEY (nId)
) DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_general_ci;

CREATE TABLE IF NOT EXISTS Biz_AcceptItem (
  nId DECIMAL(18,0) NOT NULL,
  bChecked DECIMAL(18,0),
  dDate DECIMAL(18,0),
  dblFactoryArea DECIMAL(18,2),
  dblHouseArea DECIMAL(18,2),
  nAccpetType DECIMAL(18,0),
  nLicenseYear DECIMAL(18,0),
  nProgId DECIMAL(18,0),
  nThisYearLicId DECIMAL(18,0),
  sCounty VARCHAR(255),
  sEast VARCHAR(255),
  sFileName VARCHAR(255),
  sFilelistMan VARCHAR(255),
  sNorth VARCHAR(255),
  sSouth VARCHAR(255),
  sTown VARCHAR(255),
  sVillage VARCHAR(255),
  sWest VARCHAR(255),
  nAcptStateId DECIMAL(18,0),
  PRIMARY KEY (nId)
) DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_general_ci;

CREATE TABLE IF NOT EXISTS Biz_AcceptItemLists (
  nId DECIMAL(18,0) NOT NULL,
  bChecked DECIMAL(18,0),
  binaryC LONGBLOB,
  dDate DECIMAL(18,0),
  nAccpetType DECIMAL(18,0),
  nFileNum DECIMAL(18,0),
  nFileType DECIMAL(18,0),
  nMainId DECIMAL(18,0),
  nProgId DECIMAL(18,0),
  sFileExtension VARCHAR(255),
  sFileName VARCHAR(255),
  sFilelistMan VARCHAR(255),
  sMemo TEXT,
  PRIMARY KEY (nId)
) DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_general_ci;

CREATE TABLE IF NOT EXISTS Biz_AcceptLic (
  nId DECIMAL(18,0) NOT NULL,
  nLicenseYear DECIMAL(18,0),
  nThisYearLicId DECIMAL(18,0),
  nMainId DECIMAL(18,0),
  nProgramID DECIMAL(18,0),
  nType DECIMAL(18,0),
  dSubDate DECIMAL(18,0),
  sSubscriptionOrga VARCHAR(255),
  sClerk VARCHAR(255),
  sSubMan VARCHAR(255),
  sSubOrga VARCHAR(255),
  PRIMARY KEY (nId)
) DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_general_ci;

CREATE TABLE IF NOT EXISTS Biz_AcceptType (
  nTypeId DECIMAL(18,0) NOT NULL,
  sTypeName VARCHAR(255),
  PRIMARY KEY (nTypeId)
) DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_general_ci;

CREATE TABLE IF NOT EXISTS Biz_BaniOrga (
  nOrgaId DECIMAL(18,0) NOT NULL,
  bVoid DECIMAL(18,0),
  nLevel DECIMAL(18,0),
  sOrgaName VARCHAR(255),
  sAddress VARCHAR(255),
  sRepresentative VARCHAR(255),
  sTel VARCHAR(255),
  sLicNo VARCHAR(255),
  PRIMARY KEY (nOrgaId)
) DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_general_ci;

CREATE TABLE IF NOT EXISTS Biz_BaniOrgaPerson (
  nPersonId DECIMAL(18,0) NOT NULL,
  bVoid DECIMAL(18,0),
  nOrgaId DECIMAL(18,0),
  sIdentity VARCHAR(255),
  sLevel VARCHAR(255),
  sLicNo VARCHAR(255),
  sPersonName VARCHAR(255),
  sSex VARCHAR(255),
  sStudy VARCHAR(255),
  sTel VARCHAR(255),
  PRIMARY KEY (nPersonId)
) DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_general_ci;

CREATE TABLE IF NOT EXISTS Biz_BaniOrgaPoints (
  nId DECIMAL(18,0) NOT NULL,
  nDate DECIMAL(18,0),
  nDisposeTypeId DECIMAL(18,0),
  nOrgaId DECIMAL(18,0),
  nPoits DECIMAL(18,2),
  nProgId DECIMAL(18,0),
  sCheck TEXT,
  sDispose TEXT,
  PRIMARY KEY (nId)
) DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_general_ci;

CREATE TABLE IF NOT EXISTS Biz_BaniPersonChanges (
  nId DECIMAL(18,0) NOT NULL,
  nPersonId DECIMAL(18,0),
  nSaveDate DECIMAL(18,0),
  sChangeType VARCHAR(255),
  sChangeDesc TEXT,
  PRIMARY KEY (nId)
) DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_general_ci;

CREATE TABLE IF NOT EXISTS Biz_ConstructDynamicCheck (
  nid DECIMAL(18,0) NOT NULL,
  dCheckDate DECIMAL(18,0),
  nProgId DECIMAL(18,0),
  sCheckInfo TEXT,
  sHowDis TEXT,
  sPersons TEXT,
  nConstructOrgaId DECIMAL(18,0),
  bVoid DECIMAL(18,0),
  PRIMARY KEY (nid)
) DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_general_ci;

CREATE TABLE IF NOT EXISTS Biz_ConstructDynamicCheckItem (
  nid DECIMAL(18,0) NOT NULL,
  sName VARCHAR(255),
  bVoid DECIMAL(18,0),
  PRIMARY KEY (nid)
) DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_general_ci;

CREATE TABLE IF NOT EXISTS Biz_ConstructOrga (
  nOrgaId DECIMAL(18,0) NOT NULL,
  bVoid DECIMAL(18,0),
  dLicDate DECIMAL(18,0),
  nLevel DECIMAL(18,0),
  sAddress VARCHAR(255),
  sOrgaName VARCHAR(255),
  sRepresentative VARCHAR(255),
  sTel VARCHAR(255),
  slicNo VARCHAR(255),
  PRIMARY KEY (nOrgaId)
) DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_general_ci;

CREATE TABLE IF NOT EXISTS Biz_ConstructOrgaPerson (
  nPersonId DECIMAL(18,0) NOT NULL,
  bVoid DECIMAL(18,0),
  nOrgaId DECIMAL(18,0),
  sAddress VARCHAR(255),
  sPersonName VARCHAR(255),
  sTel VARCHAR(255),
  PRIMARY KEY (nPersonId)
) DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_general_ci;

CREATE TABLE IF NOT EXISTS Biz_ConstructOrgaPoints (
  nId DECIMAL(18,0) NOT NULL,
  nOrgaId DECIMAL(18,0),
  nProgId DECIMAL(18,0),
  nDate DECIMAL(18,0),
  sCheck TEXT,
  sDispose TEXT,
  nPoits DECIMAL(18,2),
  nDisposeTypeId DECIMAL(18,0),
  PRIMARY KEY (nId)
) DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_general_ci;

CREATE TABLE IF NOT EXISTS Biz_DisposeType (
  nDisposeTypeId DECIMAL(18,0) NOT NULL,
  bUsed DECIMAL(18,0),
  sDisposeType VARCHAR(255),
  PRIMARY KEY (nDisposeTypeId)
) DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_general_ci;

CREATE TABLE IF NOT EXISTS Biz_EvaluateOrga (
  nOrgaId DECIMAL(18,0) NOT NULL,
  bVoid DECIMAL(18,0),
  nLevel DECIMAL(18,0),
  nPersonNum DECIMAL(18,0),
  sAddress VARCHAR(255),
  sLicNo VARCHAR(255),
  sOrgaName VARCHAR(255),
  sRepresentative VARCHAR(255),
  sTel VARCHAR(255),
  PRIMARY KEY (nOrgaId)
) DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_general_ci;

CREATE TABLE IF NOT EXISTS Biz_EvaluateOrgaPerson (
  nPersonId DECIMAL(18,0) NOT NULL,
  bVoid DECIMAL(18,0),
  nOrgaId DECIMAL(18,0),
  sIdentity VARCHAR(255),
  sLevel VARCHAR(255),
  sLicNo VARCHAR(255),
  sPersonName VARCHAR(255),
  sSex VARCHAR(255),
  sStudy VARCHAR(255),
  sTel VARCHAR(255),
  PRIMARY KEY (nPersonId)
) DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_general_ci;

CREATE TABLE IF NOT EXISTS Biz_EvaluateOrgaPoints (
  nId DECIMAL(18,0) NOT NULL,
  nDate DECIMAL(18,0),
  nDisposeTypeId DECIMAL(18,0),
  nOrgaId DECIMAL(18,0),
  nPoits DECIMAL(18,2),
  nProgId DECIMAL(18,0),
  sCheck TEXT,
  sDispose TEXT,
  PRIMARY KEY (nId)
) DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_general_ci;

CREATE TABLE IF NOT EXISTS Biz_EvaluatePersonChanges (
  nId DECIMAL(18,0) NOT NULL,
  nPersonId DECIMAL(18,0),
  nSaveDate DECIMAL(18,0),
  sChangeType VARCHAR(255),
  sChangeDesc TEXT,
  PRIMARY KEY (nId)
) DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_general_ci;

CREATE TABLE IF NOT EXISTS Biz_ExpiationType (
  nTypeId DECIMAL(18,0) NOT NULL,
  sTypeName VARCHAR(255),
  PRIMARY KEY (nTypeId)
) DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_general_ci;

CREATE TABLE IF NOT EXISTS Biz_GroundLevel (
  nTypeId DECIMAL(18,0) NOT NULL,
  sTypeName VARCHAR(255),
  PRIMARY KEY (nTypeId)
) DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_general_ci;

CREATE TABLE IF NOT EXISTS Biz_LicAccept (
  nId DECIMAL(18,0) NOT NULL,
  bVoid DECIMAL(18,0),
  dBegin DECIMAL(18,0),
  dEnd DECIMAL(18,0),
  nLicTypeId DECIMAL(18,0),
  nMainId DECIMAL(18,0),
  nProgId DECIMAL(18,0),
  sGoMobile VARCHAR(255),
  sGoName VARCHAR(255),
  sGoTel VARCHAR(255),
  sMemo TEXT,
  sThisOragName VARCHAR(255),
  sThisTel VARCHAR(255),
  sUserName VARCHAR(255),
  PRIMARY KEY (nId)
) DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_general_ci;

CREATE TABLE IF NOT EXISTS Biz_LicAudit (
  nId DECIMAL(18,0) NOT NULL,
  dFirtCheck DECIMAL(18,0),
  dThird DECIMAL(18,0),
  nMainId DECIMAL(18,0),
  sFirstCheck TEXT,
  sThirdCheck TEXT,
  sFirstMan VARCHAR(255),
  sSecondMan VARCHAR(255),
  sSecondCheck TEXT,
  dSecond DECIMAL(18,0),
  sThirdMan VARCHAR(255),
  bChecked DECIMAL(18,0),
  PRIMARY KEY (nId)
) DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_general_ci;

CREATE TABLE IF NOT EXISTS Biz_LicFileList (
  nId DECIMAL(18,0) NOT NULL,
  bChecked DECIMAL(18,0),
  binaryC LONGBLOB,
  dDate DECIMAL(18,0),
  nFileNum DECIMAL(18,0),
  nFileType DECIMAL(18,0),
  nLicType DECIMAL(18,0),
  nMainId DECIMAL(18,0),
  nProgId DECIMAL(18,0),
  sFileExtension VARCHAR(255),
  sFileName VARCHAR(255),
  sFilelistMan VARCHAR(255),
  sMemo TEXT,
  PRIMARY KEY (nId)
) DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_general_ci;

CREATE TABLE IF NOT EXISTS Biz_LicFileListMain (
  nId DECIMAL(18,0) NOT NULL,
  bChecked DECIMAL(18,0),
  dDate DECIMAL(18,0),
  nLicType DECIMAL(18,0),
  nLicenseYear DECIMAL(18,0),
  nProgId DECIMAL(18,0),
  nThisYearLicId DECIMAL(18,0),
  sFileName VARCHAR(255),
  sFilelistMan VARCHAR(255),
  sMemo TEXT,
  nLicStateId DECIMAL(18,0),
  PRIMARY KEY (nId)
) DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_general_ci;

CREATE TABLE IF NOT EXISTS Biz_LicType (
  nTypeId DECIMAL(18,0) NOT NULL,
  sTypeName VARCHAR(255),
  PRIMARY KEY (nTypeId)
) DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_general_ci;

CREATE TABLE IF NOT EXISTS Biz_LicenseMain (
  nLicenseId DECIMAL(18,0) NOT NULL,
  bVoid DECIMAL(18,0),
  dBackoutBegin DECIMAL(18,0),
  dBackoutEnd DECIMAL(18,0),
  dMoveBegin DECIMAL(18,0),
  dMoveEnd DECIMAL(18,0),
  dSubDate DECIMAL(18,0),
  nLicType DECIMAL(18,0),
  nLicenseYear DECIMAL(18,0),
  nThisYearLicId DECIMAL(18,0),
  sClerk VARCHAR(255),
  sSubMan VARCHAR(255),
  sSubOrga VARCHAR(255),
  sSubscriptionOrga VARCHAR(255),
  nMainId DECIMAL(18,0),
  nProgramID DECIMAL(18,0),
  PRIMARY KEY (nLicenseId)
) DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_general_ci;

CREATE TABLE IF NOT EXISTS Biz_OrgaLevel (
  nLevelId DECIMAL(18,0) NOT NULL,
  sLevelName VARCHAR(255),
  sLevelType VARCHAR(255),
  PRIMARY KEY (nLevelId)
) DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_general_ci;

CREATE TABLE IF NOT EXISTS Biz_PersonPoint (
  nPointId DECIMAL(18,0) NOT NULL,
  nPersonId DECIMAL(18,0),
  nType DECIMAL(18,0),
  sPoint TEXT,
  PRIMARY KEY (nPointId)
) DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_general_ci;

CREATE TABLE IF NOT EXISTS Biz_ProgBidOrga (
  nId DECIMAL(18,0) NOT NULL,
  nProgId DECIMAL(18,0),
  nOrgaId DECIMAL(18,0),
  bEntered DECIMAL(18,0),
  bPermited DECIMAL(18,0),
  sSignupMan VARCHAR(255),
  dDate DECIMAL(18,0),
  sMemo TEXT,
  dSucceedDate DECIMAL(18,0),
  PRIMARY KEY (nId)
) DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_general_ci;

CREATE TABLE IF NOT EXISTS Biz_Program (
  nProgramId DECIMAL(18,0) NOT NULL,
  bSavedOfAccept DECIMAL(18,0),
  bSavedOfLic DECIMAL(18,0),
  bVoid DECIMAL(18,0),
  dBackoutBegin DECIMAL(18,0),
  dBackoutEnd DECIMAL(18,0),
  dMoveBegin DECIMAL(18,0),
  dMoveEnd DECIMAL(18,0),
  dblAllArea DECIMAL(18,2),
  dblConstructFee DECIMAL(18,2),
  dblCrossYear DECIMAL(18,2),
  dblUseArea DECIMAL(18,2),
  nAcptStateId DECIMAL(18,0),
  nBaniOrgaId DECIMAL(18,0),
  nConstructOrgaId DECIMAL(18,0),
  nEvaluateOrgaId DECIMAL(18,0),
  nLicStateId DECIMAL(18,0),
  nRemoveOrgaId DECIMAL(18,0),
  sAreaEast VARCHAR(255),
  sAreaNouth VARCHAR(255),
  sAreaSouth VARCHAR(255),
  sAreaWest VARCHAR(255),
  sBaniPersonId TEXT,
  sConstructPersonId TEXT,
  sDesinDocu TEXT,
  sEvaluatePersonId TEXT,
  sPanDocu TEXT,
  sPragWhere VARCHAR(255),
  sPragramName VARCHAR(255),
  sProgram TEXT,
  sTownVillage VARCHAR(255),
  sUseDocu TEXT,
  PRIMARY KEY (nProgramId)
) DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_general_ci;

CREATE TABLE IF NOT EXISTS Biz_ProgramAttach (
  nProgId DECIMAL(18,0) NOT NULL,
  nRecordDate DECIMAL(18,0),
  sLXRPhone VARCHAR(255),
  sLianXiRen VARCHAR(255),
  sRecordPlace VARCHAR(255),
  PRIMARY KEY (nProgId)
) DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_general_ci;

CREATE TABLE IF NOT EXISTS Biz_ProgramConstructOrgas (
  nId DECIMAL(18,0) NOT NULL,
  nOrgaId DECIMAL(18,0),
  nPersonId DECIMAL(18,0),
  nProgramId DECIMAL(18,0),
  PRIMARY KEY (nId)
) DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_general_ci;

CREATE TABLE IF NOT EXISTS Biz_ProgramDemand (
  nId DECIMAL(18,0) NOT NULL,
  dDate DECIMAL(18,0),
  dVoteDate DECIMAL(18,0),
  dblPrice DECIMAL(18,2),
  nDemandMonth DECIMAL(18,0),
  nLevel DECIMAL(18,0),
  nPersonNum DECIMAL(18,0),
  nProgId DECIMAL(18,0),
  sConnectFax VARCHAR(255),
  sConnectMan VARCHAR(255),
  sConnectTel VARCHAR(255),
  sDemandMan VARCHAR(255),
  sFetchAddress VARCHAR(255),
  sVoteAddress VARCHAR(255),
  PRIMARY KEY (nId)
) DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_general_ci;

CREATE TABLE IF NOT EXISTS Biz_ProgramOrgaItem (
  nItemId DECIMAL(18,0) NOT NULL,
  dblAllArea DECIMAL(18,2),
  dblUseArea DECIMAL(18,2),
  nExpiationType DECIMAL(18,0),
  nGroundLevel DECIMAL(18,0),
  nProgramID DECIMAL(18,0),
  sCertificateNo VARCHAR(255),
  sCounty VARCHAR(255),
  sGroundUsingOrga VARCHAR(255),
  sMemo TEXT,
  sTown VARCHAR(255),
  sVillage VARCHAR(255),
  PRIMARY KEY (nItemId)
) DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_general_ci;

CREATE TABLE IF NOT EXISTS Biz_ProgramPersonItem (
  nItemId DECIMAL(18,0) NOT NULL,
  dblArea DECIMAL(18,2),
  nDoorNum DECIMAL(18,0),
  nExpiationType DECIMAL(18,0),
  nProgramID DECIMAL(18,0),
  sCounty VARCHAR(255),
  sMemo TEXT,
  sTown VARCHAR(255),
  sVillage VARCHAR(255),
  PRIMARY KEY (nItemId)
) DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_general_ci;

CREATE TABLE IF NOT EXISTS Biz_ProgramPic (
  nPicId DECIMAL(18,0) NOT NULL,
  binaryPic LONGBLOB,
  dDate DECIMAL(18,0),
  nMainId DECIMAL(18,0),
  nProgramId DECIMAL(18,0),
  nType DECIMAL(18,0),
  sAddition TEXT,
  sPicCnName VARCHAR(255),
  sUploadMan VARCHAR(255),
  PRIMARY KEY (nPicId)
) DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_general_ci;

CREATE TABLE IF NOT EXISTS Biz_RemoveOrga (
  nOrgaId DECIMAL(18,0) NOT NULL,
  bVoid DECIMAL(18,0),
  sAddress VARCHAR(255),
  sOrgaName VARCHAR(255),
  sRepresentative VARCHAR(255),
  sTel VARCHAR(255),
  PRIMARY KEY (nOrgaId)
) DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_general_ci;

CREATE TABLE IF NOT EXISTS Sys_GrantTo (
  nID DECIMAL(18,0) NOT NULL,
  sName VARCHAR(255),
  nType DECIMAL(18,0),
  sModuleID VARCHAR(255),
  bVoid DECIMAL(18,0),
  PRIMARY KEY (nID)
) DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_general_ci;

CREATE TABLE IF NOT EXISTS Sys_Module (
  nModuleID DECIMAL(18,0) NOT NULL,
  sFatherModuleEnName VARCHAR(255),
  sModuleCnName VARCHAR(255),
  sModuleEnName VARCHAR(255),
  PRIMARY KEY (nModuleID)
) DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_general_ci;

CREATE TABLE IF NOT EXISTS Sys_Parameter (
  sParameterName VARCHAR(50) NOT NULL,
  sValue TEXT,
  PRIMARY KEY (sParameterName)
) DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_general_ci;

CREATE TABLE IF NOT EXISTS Sys_Template (
  nTemplateId DECIMAL(18,0) NOT NULL,
  bVoid DECIMAL(18,0),
  binaryFile LONGBLOB,
  sTemplateName VARCHAR(255),
  sType VARCHAR(255),
  PRIMARY KEY (nTemplateId)
) DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_general_ci;

CREATE TABLE IF NOT EXISTS Sys_User (
  sUserId VARCHAR(50) NOT NULL,
  bActived DECIMAL(18,0),
  sPsw VARCHAR(255),
  sUserDept VARCHAR(255),
  sUserGroup VARCHAR(255),
  sUserName VARCHAR(255),
  PRIMARY KEY (sUserId)
) DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_general_ci;

CREATE TABLE IF NOT EXISTS Sys_UserGroup (
  sGroupId VARCHAR(50) NOT NULL,
  bActived DECIMAL(18,0),
  sGroupName VARCHAR(255),
  PRIMARY KEY (sGroupId)
) DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_general_ci;
