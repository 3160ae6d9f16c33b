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
