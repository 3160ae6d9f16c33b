-- Reference data that the pages need.
insert into PageSEO (cPageCode, cTitle, cKeywords, cDescription, cHeader) values
('default.aspx', 'EvmeTro - B2B Marketplace for Global Trade', 'b2b, manufacturers, suppliers, products, buy leads', 'EvmeTro connects buyers with manufacturers and suppliers.', 'EvmeTro');

