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

-- Product catalogue (issue 3): Measurement & Analysis Instruments (25) > I3 Meters > I3 Digital Meters (25 China
-- companies, one product each, plus a second product of 3001, a US one and an unapproved one), I3 Analog Meters
-- (no products of its own); 25 > I3 Scales holds "I3 Analog Meters Kit"; 25 > I3 Empty Gauges matches nothing.
insert into DirectoryIndustry (iDioid, cName, cFormat, cSuperior) values
(3001, 'I3 Meters', 'I3-Meters', '00253001'), (3002, 'I3 Digital Meters', 'I3-Digital-Meters', '002530010001'),
(3003, 'I3 Analog Meters', 'I3-Analog-Meters', '002530010002'), (3004, 'I3 Scales', 'I3-Scales', '00253002'),
(3005, 'I3 Empty Gauges', 'I3-Empty-Gauges', '00253003');
insert into Users (iUid, cUsername, cPassword, cEmail, iState)
select i, 'i3user' || i, 'x', 'i3_' || i || '@test.example', 1 from generate_series(3001, 3026) i;
insert into ComFounda (iCfid, iUid, cName, iCountryId, cProvince, cCity)
select i, i, 'I3 Company ' || i, (select iNid from Nationals where cReferred = case when i = 3026 then 'US' else 'CN' end), 'Zhejiang', 'Ningbo'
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
