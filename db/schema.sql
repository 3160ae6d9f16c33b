-- EvmeTro schema for PostgreSQL (the site was written for SQL Server; unquoted names fold to lower case).

-- SQL Server's len(), which the pages' where-strings use.
create or replace function len(s text) returns int as $$ select char_length(rtrim(s)) $$ language sql immutable;

create table PageSEO (
  cPageCode varchar(100) primary key,
  cTitle varchar(500), cKeywords varchar(1000), cDescription varchar(1000), cHeader varchar(500)
);

create table PublicLabel (
  iPlid serial primary key, cCode varchar(100) unique not null, cKeyWordss text
);

-- Industries: cSuperior is a code whose length gives the level (4 characters = top level).
create table DirectoryIndustry (
  iDioid serial primary key, cName varchar(200) not null, cFormat varchar(200) not null,
  cSuperior varchar(100) not null, iSort int default 0
);

-- cPhoneCode is the dialling code (register posts it as the country's id).
create table Nationals (
  iNid serial primary key, cName varchar(100) not null, cReferred varchar(10) not null, cPhoneCode varchar(10)
);

create table Users (
  iUid serial primary key, cUsername varchar(50) unique not null, cPassword varchar(64) not null,
  cEmail varchar(100) not null, cBakEmail varchar(100), dCreateTime timestamp default now(),
  dLoginTime timestamp, dUpdateTime timestamp default now(), iEnableIp int default 0, iLoginNum int default 0,
  iRoleid int default 1, iState int default -1, iType int default 1
);

create table ComFounda (
  iCfid serial primary key, iUid int not null references Users(iUid), cName varchar(200) not null,
  cFullName varchar(100), cAbbreviations varchar(20), cAddress varchar(300), cBusinessModel varchar(200),
  cCity varchar(100), cDesc text, cEmail varchar(100), cFax varchar(50), cLinkMan varchar(100),
  cLogoUrl varchar(300), cMainBuy varchar(500), cMainSell varchar(500), cMobile varchar(50), cPost varchar(20),
  cProvince varchar(100), cTel varchar(50), cVocational varchar(200), cWebSite varchar(200),
  iCityId int default 0, iCountryId int default 0, iLocked int default 0, iProvince int default 0,
  iStaffCount int default 0, iUserType int default 0, iMainMarket varchar(200), dCreateTime timestamp default now()
);

create table ComFactory (
  iCfyid serial primary key, iCfid int not null references ComFounda(iCfid), iMainClass int default 0,
  cFactories_Address varchar(300), cFactories_Area int default 0, cFactories_Certification varchar(300),
  cFactories_OEM varchar(300), cFactories_OEM_Experience int default 0, cFactories_production int default 0,
  cFactories_QA_QC int default 0, cFactories_Quality int default 0, cFactories_RD int default 0, iLocked int default 0
);

create table WBSDomain (
  iWdid serial primary key, iUid int not null, cWdDomain varchar(200), dWdend timestamp
);

create table ExhibitionMembers (
  iEmid serial primary key, iUid int not null, iSid int default 0, iTid int default 0, iElevel int default 0,
  iEmfileSpace int default 0, iLastlid int default 0, cMainEmail varchar(100), cCopyToEmail varchar(100),
  dEmbegin timestamp, dEmend timestamp
);

-- Products: iIndustry is the DirectoryIndustry id, iCID the company's own product group; iState 2 = approved.
create table Products (
  iPid serial primary key, iUid int not null, iCID int default 0, iIndustry int default 0,
  cProductName varchar(300) not null, cProductPattern varchar(200), cKeywords varchar(500), cDes varchar(1000),
  cDetails text, cPhotoUrls varchar(1000), cPrice varchar(100), cMinOrder varchar(100), cPayType varchar(200),
  cHarbor varchar(200), cLimittedSendTime varchar(100), cCommonPackInstruction varchar(500),
  cSupplierAbility varchar(200), cProAttribute text, cFormatedUrl varchar(300), iState int default 2,
  iShowIndex int default 0, iIsrecommend int default 0, dCreateTime timestamp default now(), dUpdateTime timestamp default now()
);

-- Sell offers: iDioid is the industry, iSgid the company's own offer group.
create table SupplyInformation (
  iSiid serial primary key, iUid int not null, iDioid int default 0, iSgid int default 0,
  cSitopic varchar(300) not null, cSiintro varchar(1000), cSidetail text, cSiimageadds varchar(1000),
  cSilabel varchar(500), iPlatlist int default 0, iState int default 2, dSibegin timestamp default now(),
  dSiend timestamp, dSicreate timestamp default now(), dSiUpdate timestamp default now()
);

create table BuyInformation (
  iBiid serial primary key, iUid int not null, iDioid int default 0, cBitopic varchar(300) not null,
  cBiintro varchar(1000), cBidetail text, cBiimageadds varchar(1000), dBibegin timestamp default now(),
  dBiend timestamp, dBicreate timestamp default now(), dBiupdate timestamp default now()
);

-- News: iSncid is the class (2 = trade news), iSstate 1 = published.
create table SystemNews (
  iSnid serial primary key, iSncid int default 2, cStitle varchar(300) not null, cSlabel varchar(300),
  cSimagUrl varchar(300), iIsimag int default 0, cScontent text, iSstate int default 1,
  dScreate timestamp default now(), dSupdate timestamp default now()
);

create table TradeShow (
  iTsid serial primary key, cTstitle varchar(300) not null, cOrginze varchar(300), cTsplace varchar(300),
  cTstime varchar(100), cTshours varchar(100), cTsfield varchar(300), cTsaddress varchar(300),
  cTsbussiness text, cTsparticipants text, cTsarea varchar(100), cTstel varchar(100), cTsfax varchar(100),
  cTspHot varchar(300), cTscHot varchar(300), cTssummary text, cTsinformation text, cTscInformation text,
  cTsExhibitor text, cTscountry varchar(10), cTsfullname varchar(100), cImage varchar(300),
  dTsBegintime timestamp, dTsEndtime timestamp
);

-- Words related to a keyword (comma-separated), shown as hot products beside the lists.
create table RelatedWords (
  iRwid serial primary key, cKey varchar(200) not null, cWords text
);
