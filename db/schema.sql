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
  cSilabel varchar(500), iPlatlist int default 0, iState int default 2, iSistate int default 0, dSibegin timestamp default now(),
  dSiend timestamp default now() + interval '1 year', dSicreate timestamp default now(), dSiUpdate timestamp default now()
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

-- Inquiries to members: iPid is the product (iIfrom 2) or sell offer (4) asked about, 0 for an inquiry
-- to the company or from its showroom (5); iIestate 2 = plain text, 4 = holds links.
create table Inquiry (
  iIid serial primary key, iUid int not null, iPid int default 0, cTopical varchar(255), cIcontent text,
  cVistcompany varchar(100), cIcontacts varchar(100), cIemail varchar(100), cItel text, cIfax text, cVisturl text,
  cVistcountry varchar(100), dSendtime timestamp default now(), iIfrom int default 0, iIestate int default 0
);
-- News and trade shows: the trade-show sidebar sends industry slugs in lower case, and SQL Server
-- compares text without case; so does citext.
create extension if not exists citext;
alter table DirectoryIndustry alter column cFormat type citext;
-- A-Z, province, city and date indexes (indexfolder/): companies with their main industry (dName),
-- products and sell offers with their company's place and member level.
create view view_company_ind as
select c.iCfid, c.iUid, c.cName, d.cName as dName, c.cWebSite, c.cProvince, c.cCity, c.dCreateTime
from ComFounda c left join ComFactory f on f.iCfid = c.iCfid left join DirectoryIndustry d on d.iDioid = f.iMainClass;

create view v_pro_Industry_members as
select p.iPid, p.iUid, p.cProductName, p.iState, p.dUpdateTime, p.iIndustry as iDioid, c.cName, c.cProvince, c.cCity, e.iElevel
from Products p left join ComFounda c on c.iUid = p.iUid left join ExhibitionMembers e on e.iUid = p.iUid;

create view v_supply_user as
select s.iSiid, s.iUid, s.cSitopic, s.iDioid, d.cFormat, c.cName, c.cProvince, c.cCity, s.dSicreate, e.iElevel
from SupplyInformation s left join DirectoryIndustry d on d.iDioid = s.iDioid
left join ComFounda c on c.iUid = s.iUid left join ExhibitionMembers e on e.iUid = s.iUid
where s.iState = 2;
-- Company directory: companies with their own-domain site (cWdDomain, dWdend) and member level (iElevel);
-- v_Industry_iMainClass adds the main industry of the company's factory.
create view view_Manfactruers as
  select c.iCfid, c.iUid, c.cName, c.cFullName, c.cMainSell, c.cDesc, c.cLogoUrl, c.cProvince, c.cCity,
    coalesce(w.cWdDomain, '') cWdDomain, w.dWdend, coalesce(e.iElevel, 0) iElevel
  from ComFounda c left join WBSDomain w on w.iUid = c.iUid left join ExhibitionMembers e on e.iUid = c.iUid;
create view v_Industry_iMainClass as
  select m.*, f.iMainClass from view_Manfactruers m join ComFactory f on f.iCfid = m.iCfid;
-- Help, about and country guides: feedback, link exchange, country trade guides.
-- Feedback: iClassid 0 = online message, 1 = opinion; cUname is the member id given.
create table Feedback (
  iFbid serial primary key, iClassid int default 0, cContacts varchar(50), cUname varchar(50),
  cCompanyname varchar(200), cEmail varchar(100), cFbTitle varchar(50), cFbcontent text, cCertadd varchar(200),
  dFbcreate timestamp default now()
);

-- Partner links: cPictures is the banner ('' for a text link); a link sent on the link page is shown at once.
create table Friendship (
  iFid serial primary key, cTitle varchar(200) not null, cEmail varchar(100), cPictures varchar(300) default '',
  cURL varchar(300), cReverseURL varchar(300), ctab varchar(50) default 'links', iUid int default 0,
  iState int default 1, dCreateTime timestamp default now()
);

-- Country trade guides: cMap is the map image's file name; the other texts are the chapters.
create table NationalInfo (
  iNiid serial primary key, cReferred varchar(10) not null, cFullName varchar(100) not null, cMap varchar(200),
  cSummarized text, cMarketChain text, cPractical text, cEconomic text, cLifestyle text, cAgriculture text,
  cTax text, cLabor text, cMedia text, cUseful text, cCheck text
);
-- Product catalogue by category.
-- Proc_ProCataList(cataname, cataid): the industries under cataid (0: the top level), each with cNext =
-- up to two of its sub-industries as "id+name+format|" and then the count of its approved products.
create or replace function Proc_ProCataList(cataname text, cataid int)
returns table (iDioid int, cName varchar, cFormat varchar, cNext text) as $$
  select d.iDioid, d.cName, d.cFormat,
    coalesce((select string_agg(c.iDioid || '+' || c.cName || '+' || c.cFormat || '|', '' order by c.iSort, c.iDioid)
      from (select * from DirectoryIndustry c where c.cSuperior like d.cSuperior || '____' order by c.iSort, c.iDioid limit 2) c), '')
    || (select count(*) from Products p join DirectoryIndustry i on i.iDioid = p.iIndustry where p.iState = 2 and i.cSuperior like d.cSuperior || '%')
  from DirectoryIndustry d
  where case when cataid = 0 then len(d.cSuperior) = 4
    else d.cSuperior like (select s.cSuperior from DirectoryIndustry s where s.iDioid = cataid) || '____' end
  order by d.iSort, d.iDioid
$$ language sql stable;
-- Product keyword pages: HotClass ranks products at the top of a keyword's page (iRank 1 first);
-- SystemTAB holds the name shown for a keyword.
create table HotClass (
  iHcid serial primary key, cKey varchar(200) not null, iPid int not null, iRank int default 0
);
create table SystemTAB (
  iStid serial primary key, cKey varchar(200) not null, cTab varchar(200) not null
);
-- Buy leads: each lead with its buyer's company and account (cEmail gets the replies).
create view v_buy_com_tempur as
select b.*, c.cName, c.cFullName, c.cAbbreviations, u.cUsername, u.cEmail
from BuyInformation b join Users u on u.iUid = b.iUid left join ComFounda c on c.iUid = b.iUid;
-- Sell offers: the companies' own offer groups; view_OffersDetail, a company's approved offers
-- (iPlatlist = the offer's industry, iUserlist = its group); Proc_OfferCataList, the offers' twin of
-- Proc_ProCataList (its count is of approved sell offers).
create table SupplyGroup (
  iSgid serial primary key, iUid int not null, cSgname varchar(100) not null
);
create view view_OffersDetail as
select s.iSiid, s.iUid, s.cSitopic, s.cSiintro, s.iDioid as iPlatlist, s.iSgid as iUserlist, s.cSilabel, s.cSiimageadds,
  c.cProvince, c.cCity, u.cUsername
from SupplyInformation s join Users u on u.iUid = s.iUid left join ComFounda c on c.iUid = s.iUid where s.iState = 2;
create or replace function Proc_OfferCataList(cataname text, cataid int)
returns table (iDioid int, cName varchar, cFormat varchar, cNext text) as $$
  select d.iDioid, d.cName, d.cFormat,
    coalesce((select string_agg(c.iDioid || '+' || c.cName || '+' || c.cFormat || '|', '' order by c.iSort, c.iDioid)
      from (select * from DirectoryIndustry c where c.cSuperior like d.cSuperior || '____' order by c.iSort, c.iDioid limit 2) c), '')
    || (select count(*) from SupplyInformation s join DirectoryIndustry i on i.iDioid = s.iDioid where s.iState = 2 and i.cSuperior like d.cSuperior || '%')
  from DirectoryIndustry d
  where case when cataid = 0 then len(d.cSuperior) = 4
    else d.cSuperior like (select s.cSuperior from DirectoryIndustry s where s.iDioid = cataid) || '____' end
  order by d.iSort, d.iDioid
$$ language sql stable;
-- Company showrooms (showroomfolder/): the company's own product groups (cCategoryRelation: 9 characters for a
-- group, 18 for a sub-group under the group of its first 9), its certificates, and the showroom pages' SEO texts
-- ({0} is the company's name); view_userdetails is a member with its company, factory and exhibition membership.
create table ProductCategorys (
  iCID serial primary key, iUid int not null, cCategoryName varchar(200) not null, cCategoryRelation varchar(100) not null,
  cFormatedUrl varchar(200)
);
create table HonorCer (
  iHcid serial primary key, iUid int not null, cCerName varchar(200) not null, cCerPictures varchar(300)
);
create table TemplateOptimize (
  cPageName varchar(50) primary key, cTitleFieldId varchar(500), cKeywordId varchar(1000), cOdesc varchar(1000),
  cOpageTop varchar(500), cOpageBot varchar(500)
);
create view view_userdetails as
select u.iUid, u.cUsername, u.iState, c.iCfid, c.cName, c.cFullName, c.cAbbreviations, c.cAddress, c.cBusinessModel,
  c.cCity, c.cDesc, c.cFax, c.cLinkMan, c.cLogoUrl, c.cMainSell, c.cMobile, c.cPost, c.cProvince, c.cTel, c.cWebSite,
  c.iStaffCount, c.iMainMarket, f.cFactories_Address, f.cFactories_Area, f.cFactories_Certification, f.cFactories_OEM,
  f.cFactories_production, f.cFactories_QA_QC, f.cFactories_Quality, f.cFactories_RD,
  coalesce(e.iElevel, 0) iElevel, coalesce(e.dEmbegin, u.dCreateTime) dEmbegin
from Users u join ComFounda c on c.iUid = u.iUid left join ComFactory f on f.iCfid = c.iCfid
left join ExhibitionMembers e on e.iUid = u.iUid;
