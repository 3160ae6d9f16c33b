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
-- Help, about and country guides (ids 12001-12999).
insert into Friendship (iFid, cTitle, cEmail, cPictures, cURL, iState) values
(12001, 'Svc12 Banner Partner', 'p1@test.example', 'http://partner1.example/banner.gif', 'http://partner1.example/', 1),
(12002, 'Svc12 Text Partner', 'p2@test.example', '', 'http://partner2.example/', 1),
(12003, 'Svc12 Waiting Partner', 'p3@test.example', '', 'http://partner3.example/', 0);
insert into NationalInfo (iNiid, cReferred, cFullName, cMap, cSummarized, cMarketChain, cEconomic) values
(12001, 'CN', 'China', 'cn.gif', 'Svc12 general text', 'Svc12 market text', 'Svc12 economic text');
