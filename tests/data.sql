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
-- Account: an activated member whose password is "secret6" (hashed as register.aspx does).
insert into Users (iUid, cUsername, cPassword, cEmail, iState) values (6001, 'acct6001', md5(md5('secret6') || '08evmetro'), 'acct6001@acct.example', 1);
insert into ComFounda (iCfid, iUid, cName) values (6001, 6001, 'Acct Test Co');
