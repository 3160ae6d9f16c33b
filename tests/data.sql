-- Rows that the tests read (loaded by test.sh into a new database).
insert into Users (iUid, cUsername, cPassword, cEmail, iState) values (2001, 'hometester', 'x', 'home@test.example', 1);
insert into ComFounda (iUid, cName) values (2001, 'Home Test Co');
insert into Products (iPid, iUid, cProductName, iState, dUpdateTime) values
(2001, 2001, 'Home Test Lamp', 2, now() + interval '1 day'),
(2002, 2001, 'PageCut A', 2, now() - interval '30 day'), (2003, 2001, 'PageCut B', 2, now() - interval '30 day'),
(2004, 2001, 'PageCut C', 2, now() - interval '30 day');
insert into BuyInformation (iBiid, iUid, cBitopic, dBiupdate) values (2001, 2001, 'Home test buy lead', now() + interval '1 day');
insert into SystemNews (iSnid, cStitle, dScreate, iSstate) values (2001, 'Home test news item', now() - interval '1 hour', 1);
insert into TradeShow (iTsid, cTstitle, dTsBegintime) values (2001, 'Home Test Expo', now() + interval '3 day'),
(2002, 'Past Test Expo', now() - interval '3 day');
insert into PublicLabel (cCode, cKeyWordss) values ('featuredproductbyindex', 'Home Lamp,Home Pipe');
-- Inquiries (InquiryTests): a member with a product and a sell offer, and a second company.
insert into Users (iUid, cUsername, cPassword, cEmail, iState, iType) values
(10001, 'inq_member', 'x', 'inq_member@test.example', 1, 1), (10002, 'inq_company', 'x', 'inq_company@test.example', 1, 2);
insert into ComFounda (iCfid, iUid, cName, cFullName, cWebSite) values
(10001, 10001, 'Inq Lamp Works', 'Inq Lamp Works Ltd', ''), (10002, 10002, 'Inq Pipe Co', 'Inq Pipe Co Ltd', 'www.inq-pipe.example');
insert into ExhibitionMembers (iEmid, iUid, cMainEmail, cCopyToEmail) values (10001, 10001, 'sales@inq-lamp.example', 'copy@inq-lamp.example');
insert into Products (iPid, iUid, cProductName, iState, dUpdateTime) values (10001, 10001, 'Inq Desk Lamp', 2, now() - interval '30 day');
insert into SupplyInformation (iSiid, iUid, cSitopic) values (10001, 10001, 'Inq Offer Floor Lamps');
-- News and trade shows (ids 11001-11999): 21 listed news items, one hidden; shows by industry, country and month.
insert into SystemNews (iSnid, iSncid, cStitle, cSlabel, cScontent, iSstate, dScreate, dSupdate)
select 11000 + i, 2, 'N11 news ' || i, 'LED Lamp;Solar Panel', 'Body of N11 news ' || i, 1, now() - interval '1 day', now() - interval '1 day' + i * interval '1 minute'
from generate_series(1, 21) i;
insert into SystemNews (iSnid, iSncid, cStitle, iSstate, dScreate) values (11022, 2, 'N11 hidden news', 0, now() - interval '1 day');
insert into TradeShow (iTsid, cTstitle, cOrginze, cTstime, cTsplace, cTspHot, cTscountry, dTsBegintime, dTsEndtime) values
(11001, 'T11 Lamp Expo', 'T11 Lamp Society', 'in five days', 'Berlin', '22', 'DE', now() + interval '5 day 1 hour', now() + interval '7 day'),
(11002, 'T11 Next Month Fair', 'T11 Fair Org', 'next month', 'Paris', '6', 'FR', date_trunc('month', now()) + interval '1 month 10 day', date_trunc('month', now()) + interval '1 month 12 day'),
(11003, 'T11 Later Fair', 'T11 Fair Org', 'in two months', 'Tokyo', '17', 'JP', date_trunc('month', now()) + interval '2 month 10 day', date_trunc('month', now()) + interval '2 month 12 day'),
(11004, 'T11 Past Show', 'T11 Fair Org', 'last week', 'Osaka', '17', 'JP', now() - interval '10 day', now() - interval '8 day');
-- Indexes (indexfolder): 21 companies, products and sell offers of March 2025 (two pages by month),
-- 'Qvo ...' rows in Zhejiang/Ningbo with a gold member, '9...' rows in Guangdong/Shenzhen.
insert into Users (iUid, cUsername, cPassword, cEmail, iState) select g, 'ix' || g, 'x', 'ix@test.example', 1 from generate_series(9001, 9021) g;
insert into ComFounda (iCfid, iUid, cName, cProvince, cCity, dCreateTime)
select g, g, case g when 9001 then 'Qvo Lamp Works' when 9002 then '9Volt Battery Co' else 'Month Co ' || g end,
  case g when 9001 then 'Zhejiang' when 9002 then 'Guangdong' end, case g when 9001 then 'Ningbo' when 9002 then 'Shenzhen' end,
  timestamp '2025-03-01' + (g - 9000) * interval '1 hour' from generate_series(9001, 9021) g;
insert into ComFactory (iCfyid, iCfid, iMainClass) values (9001, 9001, 22);
insert into ExhibitionMembers (iEmid, iUid, iElevel) values (9001, 9001, 2);
insert into Products (iPid, iUid, iIndustry, cProductName, iState, dUpdateTime)
select g, g, 22, case g when 9001 then 'Qvo Desk Lamp' when 9002 then '9Watt Bulb' else 'Month Product ' || g end, 2,
  timestamp '2025-03-01' + (g - 9000) * interval '1 hour' from generate_series(9001, 9021) g;
insert into SupplyInformation (iSiid, iUid, iDioid, cSitopic, dSicreate)
select g, g, 22, case g when 9001 then 'Qvo Table Lamp Offer' when 9002 then '9Volt Cells Offer' else 'Month Offer ' || g end,
  timestamp '2025-03-01' + (g - 9000) * interval '1 hour' from generate_series(9001, 9021) g;
-- Company directory (ids 8001-8999): 12 companies, 8012's member not activated; 8001 has its own domain
-- until next year and is a gold member; 8001-8003 are in Lights & Lighting (22), the others in Machinery (24).
insert into Users (iUid, cUsername, cPassword, cEmail, iState)
  select g, 'dir8user' || g, 'x', 'dir8' || g || '@test.example', case when g = 8012 then -1 else 1 end from generate_series(8001, 8012) g;
insert into ComFounda (iCfid, iUid, cName, cMainSell, cDesc)
  select g, g, 'Dir8 Company ' || g, 'Dir8 Lamp;Dir8 Bulb ' || g, 'Dir8 maker of lamps' from generate_series(8001, 8012) g;
insert into ComFactory (iCfyid, iCfid, iMainClass) select g, g, case when g <= 8003 then 22 else 24 end from generate_series(8001, 8012) g;
insert into WBSDomain (iWdid, iUid, cWdDomain, dWdend) values (8001, 8001, 'www.dir8.example', now() + interval '1 year');
insert into ExhibitionMembers (iEmid, iUid, iElevel) values (8001, 8001, 2);
insert into SystemNews (iSnid, cStitle, dScreate, dSupdate, iSstate) values (8001, 'Dir8 industry news', now() - interval '3 hour', now() - interval '3 hour', 1);
-- Help, about and country guides (ids 12001-12999).
insert into Friendship (iFid, cTitle, cEmail, cPictures, cURL, iState) values
(12001, 'Svc12 Banner Partner', 'p1@test.example', 'http://partner1.example/banner.gif', 'http://partner1.example/', 1),
(12002, 'Svc12 Text Partner', 'p2@test.example', '', 'http://partner2.example/', 1),
(12003, 'Svc12 Waiting Partner', 'p3@test.example', '', 'http://partner3.example/', 0);
insert into NationalInfo (iNiid, cReferred, cFullName, cMap, cSummarized, cMarketChain, cEconomic) values
(12001, 'CN', 'China', 'cn.gif', 'Svc12 general text', 'Svc12 market text', 'Svc12 economic text');

-- Product catalogue: Measurement & Analysis Instruments (25) > I3 Meters > I3 Digital Meters (25 China
-- companies, one product each, plus a second product of 3001, a US one and an unapproved one), I3 Analog Meters
-- (no products of its own); 25 > I3 Scales holds "I3 Analog Meters Kit"; 25 > I3 Empty Gauges matches nothing.
insert into DirectoryIndustry (iDioid, cName, cFormat, cSuperior) values
(3001, 'I3 Meters', 'I3-Meters', '00253001'), (3002, 'I3 Digital Meters', 'I3-Digital-Meters', '002530010001'),
(3003, 'I3 Analog Meters', 'I3-Analog-Meters', '002530010002'), (3004, 'I3 Scales', 'I3-Scales', '00253002'),
(3005, 'I3 Empty Gauges', 'I3-Empty-Gauges', '00253003');
insert into Users (iUid, cUsername, cPassword, cEmail, iState)
select i, 'i3user' || i, 'x', 'i3_' || i || '@test.example', 1 from generate_series(3001, 3026) i;
insert into ComFounda (iCfid, iUid, cName, iCountryId, cProvince, cCity)
select i, i, 'I3 Company ' || i, (select iNid from Nationals where cReferred = case when i = 3026 then 'US' else 'CN' end), 'Jiangsu', 'Suzhou'
from generate_series(3001, 3026) i;
insert into Products (iPid, iUid, iIndustry, cProductName, cKeywords, iState, dUpdateTime)
select i, i, 3002, 'I3 Digital Meter ' || i, 'I3 Multimeter, I3 Tester ' || (i % 4), 2, now() - (i - 3000) * interval '1 hour'
from generate_series(3001, 3025) i;
insert into Products (iPid, iUid, iIndustry, cProductName, cKeywords, iState, dUpdateTime) values
(3026, 3001, 3002, 'I3 Digital Meter Twin', 'I3 Twin', 2, now() - interval '100 hour'),
(3027, 3026, 3002, 'I3 Digital Meter US', 'I3 US', 2, now() - interval '1 hour'),
(3028, 3002, 3002, 'I3 Digital Meter Pending', 'I3 Pending', 1, now() - interval '1 hour'),
(3029, 3003, 3004, 'I3 Analog Meters Kit', 'I3 Kit', 2, now() - interval '1 hour');
insert into SystemNews (iSnid, iSncid, cStitle, iSstate, dScreate, dSupdate) values
(3001, 2, 'I3 industry news', 1, now() - interval '3 hour', now() - interval '3 hour');
insert into RelatedWords (iRwid, cKey, cWords) values (3001, 'I3 Scales', 'I3 Balance,I3 Weigher');
insert into Products (iPid, iUid, cProductName, cKeywords, iState, dUpdateTime) values (8050, 8001, 'Dir8 Lamp Pro', 'dir8 lamp,desk lamp', 2, now() - interval '1 day');
-- Account: an activated member whose password is "secret6" (hashed as register.aspx does).
insert into Users (iUid, cUsername, cPassword, cEmail, iState) values (6001, 'acct6001', md5(md5('secret6') || '08evmetro'), 'acct6001@acct.example', 1);
insert into ComFounda (iCfid, iUid, cName) values (6001, 6001, 'Acct Test Co');
-- Product keyword pages (ids 4001-4999): 25 companies with one 'K4 Widget' product each (the search keeps one
-- hit per company), 4001's the newest product, 4026's unapproved; 4025's ranked first for 'k4 widget', whose
-- name SystemTAB holds; one 'K4 Widget' sell offer.
insert into Users (iUid, cUsername, cPassword, cEmail, iState)
select i, 'k4user' || i, 'x', 'k4_' || i || '@test.example', 1 from generate_series(4001, 4026) i;
insert into ComFounda (iCfid, iUid, cName) select i, i, 'K4 Company ' || i from generate_series(4001, 4026) i;
insert into Products (iPid, iUid, cProductName, cKeywords, iState, dUpdateTime)
select i, i, case i when 4026 then 'K4 Pending Widget' else 'K4 Widget ' || i end, 'K4 Gadget, K4 Gizmo ' || (i % 8),
  case i when 4026 then 1 else 2 end, case when i in (4001, 4026) then now() - interval '1 minute' else now() - interval '40 day' end
from generate_series(4001, 4026) i;
insert into SupplyInformation (iSiid, iUid, cSitopic, dSiUpdate) values (4001, 4001, 'K4 Widget Offer', now() - interval '40 day');
insert into HotClass (iHcid, cKey, iPid, iRank) values (4001, 'k4 widget', 4025, 1);
insert into SystemTAB (iStid, cKey, cTab) values (4001, 'k4 widget', 'K4 Widgets and Spares');
update Products set cKeywords = cKeywords || ', K4 6" Gizmo' where iPid = 4001;
-- Buy leads (ids 7001-7999): 21 leads of two buyers, 7001 with two images; a signed-in supplier (password secret7).
insert into Users (iUid, cUsername, cPassword, cEmail, iState) values
(7001, 'buy7buyer', 'x', 'buy7buyer@buy.example', 1), (7002, 'buy7other', 'x', 'buy7other@buy.example', 1),
(7003, 'buy7seller', md5(md5('secret7') || '08evmetro'), 'buy7seller@buy.example', 1);
insert into ComFounda (iCfid, iUid, cName, cFullName, cAbbreviations) values
(7001, 7001, 'Buy7 Importers', 'Buy7 Importers GmbH', 'B7I'), (7002, 7002, 'Buy7 Traders', 'Buy7 Traders Ltd', 'B7T');
insert into BuyInformation (iBiid, iUid, cBitopic, cBiintro, cBidetail, cBiimageadds, dBibegin, dBiend, dBiupdate)
select g, case when g = 7002 then 7002 else 7001 end, case g when 7001 then 'B7 Solar Pump wanted' else 'B7 buy lead ' || g end,
  'B7 intro ' || g, 'B7 detail of lead ' || g, case g when 7001 then '/up/pump1.jpg;/up/pump2.jpg' else '' end,
  timestamp '2024-06-01', timestamp '2024-12-31', now() - (g - 7000) * interval '1 hour' from generate_series(7001, 7021) g;

-- Sell offers (ids 5001-5999): Tools (38) > S5 Hand Tools > S5 Wrenches (an offer of each of 25 China
-- companies, a second and third of 5001, one pending of 5002) and S5 Pliers (no offers of its own); 38 > S5 Saws
-- holds "S5 Pliers Set" and "S5 Drills Cordless"; 38 > S5 Drills > S5 Drill Bits hold none. 5001 has 5 approved
-- offers, three in group "S5 Wrenches Line", one in "S5 Pliers Line".
insert into DirectoryIndustry (iDioid, cName, cFormat, cSuperior) values
(5001, 'S5 Hand Tools', 'S5-Hand-Tools', '00385001'), (5002, 'S5 Wrenches', 'S5-Wrenches', '003850010001'),
(5003, 'S5 Pliers', 'S5-Pliers', '003850010002'), (5004, 'S5 Saws', 'S5-Saws', '00385002'),
(5005, 'S5 Drills', 'S5-Drills', '00385003'), (5006, 'S5 Drill Bits', 'S5-Drill-Bits', '003850030001');
insert into Users (iUid, cUsername, cPassword, cEmail, iState)
select i, 's5user' || i, 'x', 's5_' || i || '@test.example', 1 from generate_series(5001, 5025) i;
insert into ComFounda (iCfid, iUid, cName, cFullName, iCountryId, cProvince, cCity)
select i, i, 'S5 Company ' || i, 'S5 Company ' || i || ' Ltd', (select iNid from Nationals where cReferred = 'CN'), 'Hubei', 'Wuhan'
from generate_series(5001, 5025) i;
update ComFounda set cFullName = 'S5 Tools Ltd', cDesc = 'S5 maker of hand tools', cLinkMan = 'S5 Li', cAddress = '1 S5 Road',
  cTel = '86-27-5001', cFax = '86-27-5002', cBusinessModel = '1|2', cMainSell = 'S5 Wrench;S5 Spanner' where iUid = 5001;
insert into SupplyGroup (iSgid, iUid, cSgname) values (5001, 5001, 'S5 Wrenches Line'), (5002, 5001, 'S5 Pliers Line');
insert into SupplyInformation (iSiid, iUid, iDioid, iSgid, cSitopic, cSiintro, cSilabel, cSidetail, dSiUpdate)
select i, i, 5002, case i when 5001 then 5001 else 0 end, 'S5 Wrench ' || i, 'S5 intro ' || i, 'S5 Spanner', 'S5 detail of ' || i,
  now() - (i - 5000) * interval '1 hour' from generate_series(5001, 5025) i;
insert into SupplyInformation (iSiid, iUid, iDioid, iSgid, cSitopic, iState, dSiUpdate) values
(5026, 5001, 5004, 5002, 'S5 Pliers Set', 2, now() - interval '2 day'), (5027, 5001, 5004, 0, 'S5 Drills Cordless', 2, now() - interval '2 day'),
(5028, 5002, 5002, 0, 'S5 Wrench Pending', 1, now()), (5029, 5001, 5002, 5001, 'S5 Socket Wrench', 2, now() - interval '2 day'),
(5030, 5001, 5002, 5001, 'S5 Torque Wrench', 2, now() + interval '1 hour');
update SupplyInformation set cSilabel = 'S5 Spanner;S5 3/4" Spanner' where iSiid = 5030;
insert into Products (iPid, iUid, iIndustry, cProductName, cKeywords, iState, dUpdateTime) values
(5001, 5002, 5002, 'S5 Wrench Kit', 'S5 Spanner Set, S5 Tool Kit', 2, now() - interval '1 day');
-- Company showrooms (ids 13001-13999): Sr13 Lamp Works (13001, gold member) with 24 approved products in two
-- groups, an unapproved one, a certificate and a sell offer; Sr13 Idle Co (13002) whose member is not
-- activated; member 13003 has its own domain.
insert into Users (iUid, cUsername, cPassword, cEmail, iState, dCreateTime) values
(13001, 'sr13user', 'x', 'sr13user@test.example', 1, now() - interval '3 year'),
(13002, 'sr13idle', 'x', 'sr13idle@test.example', -1, now()), (13003, 'sr13own', 'x', 'sr13own@test.example', 1, now());
insert into ComFounda (iCfid, iUid, cName, cFullName, cAbbreviations, cProvince, cCity, cAddress, cTel, cLinkMan, cMainSell, cDesc, cBusinessModel, iStaffCount, iMainMarket, cWebSite) values
(13001, 13001, 'Sr13 Lamp Works', 'China', 'CN', 'Hubei', 'Wuhan', 'Sr13 Road 1', '86-27-1313', 'Sr13 Linkman', 'Sr13 Desk Lamp;Sr13 Floor Lamp', 'Sr13 makes lamps.', '1', 3, '0,8', 'www.sr13-lamps.example'),
(13002, 13002, 'Sr13 Idle Co', 'China', 'CN', 'Hubei', 'Wuhan', '', '', '', 'Sr13 Idle Lamp', 'Sr13 idle company.', '', 0, '', '');
insert into ComFactory (iCfyid, iCfid, iMainClass, cFactories_Address, cFactories_Area) values (13001, 13001, 22, 'Sr13 Factory Road', 2);
insert into ExhibitionMembers (iEmid, iUid, iElevel, dEmbegin) values (13001, 13001, 2, now() - interval '2 year');
insert into WBSDomain (iWdid, iUid, cWdDomain) values (13001, 13003, 'www.sr13-own.example');
insert into ProductCategorys (iCID, iUid, cCategoryName, cCategoryRelation, cFormatedUrl) values
(13001, 13001, 'Sr13 Desk Lamps', '000000001', 'Sr13 Desk Lamps'), (13002, 13001, 'Sr13 Floor Lamps', '000000002', 'Sr13 Floor Lamps');
insert into Products (iPid, iUid, iCID, iIndustry, cProductName, cKeywords, cDes, iState, iIsrecommend, dUpdateTime)
select g, 13001, 13001, 22, 'Sr13 Desk Lamp ' || g, 'Sr13 Desk Lamp;Sr13 Reading Lamp', 'Sr13 desk lamp ' || g, 2, case when g = 13001 then 1 else 0 end, now() - interval '40 day'
from generate_series(13001, 13021) g;
insert into Products (iPid, iUid, iCID, iIndustry, cProductName, cProductPattern, cKeywords, cDes, cDetails, cPrice, cMinOrder, cProAttribute, iState, iIsrecommend, dUpdateTime) values
(13022, 13001, 13002, 22, 'Sr13 Floor Lamp A', 'SR-22', 'Sr13 Floor Lamp', 'Sr13 floor lamp A', 'Sr13 tall &lt;b&gt;floor&lt;/b&gt; lamp', '1|10|12', '100|4|', 'China|Sr13Brand', 2, 0, now() - interval '40 day'),
(13023, 13001, 13002, 22, 'Sr13 Floor Lamp B', 'SR-23', 'Sr13 Floor Lamp', 'Sr13 floor lamp B', '', '', '', '', 2, 0, now() - interval '40 day'),
(13026, 13001, 13002, 22, 'Sr13 Floor Lamp C', 'SR-26', 'Sr13 Floor Lamp', 'Sr13 floor lamp C', '', '1', '100', '', 2, 0, now() - interval '40 day'),
(13024, 13001, 13002, 22, 'Sr13 Pending Lamp', '', '', '', '', '', '', '', 1, 0, now() - interval '40 day'),
(13025, 13002, 0, 22, 'Sr13 Idle Lamp', '', '', '', '', '', '', '', 2, 1, now() - interval '40 day');
insert into HonorCer (iHcid, iUid, cCerName, cCerPictures) values (13001, 13001, 'Sr13 ISO 9001', '/sr13user/cert/13001.jpg');
insert into SupplyInformation (iSiid, iUid, iDioid, cSitopic, cSilabel) values (13001, 13001, 22, 'Sr13 Offer Desk Lamps', 'Sr13 Lamp Offer;Sr13 Light Offer');
insert into PublicLabel (iPlid, cCode, cKeyWordss) values (13001, 'showroomhotkeywords', 'Sr13 Hot Lamp,Sr13 Hot Bulb');
