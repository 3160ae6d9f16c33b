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
