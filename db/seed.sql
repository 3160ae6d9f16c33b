-- Reference data that the pages need.
insert into PageSEO (cPageCode, cTitle, cKeywords, cDescription, cHeader) values
('default.aspx', 'EvmeTro - B2B Marketplace for Global Trade', 'b2b, manufacturers, suppliers, products, buy leads', 'EvmeTro connects buyers with manufacturers and suppliers.', 'EvmeTro');


-- The 41 top-level industries (cSuperior of 4 characters).
insert into DirectoryIndustry (iDioid, cName, cFormat, cSuperior) values
(1, 'Agriculture', 'Agriculture', '0001'),
(2, 'Apparel', 'Apparel', '0002'),
(3, 'Automobiles & Motorcycles', 'Automobiles-Motorcycles', '0003'),
(4, 'Beauty & Personal Care', 'Beauty-Personal-Care', '0004'),
(5, 'Business Services', 'Business-Services', '0005'),
(6, 'Chemicals', 'Chemicals', '0006'),
(7, 'Computer Hardware & Software', 'Computer-Hardware-Software', '0007'),
(8, 'Construction & Real Estate', 'Construction-Real-Estate', '0008'),
(9, 'Consumer Electronics', 'Consumer-Electronics', '0009'),
(10, 'Electrical Equipment & Supplies', 'Electrical-Equipment-Supplies', '0010'),
(11, 'Electronic Components & Supplies', 'Electronic-Components-Supplies', '0011'),
(12, 'Energy', 'Energy', '0012'),
(13, 'Environment', 'Environment', '0013'),
(14, 'Excess Inventory', 'Excess-Inventory', '0014'),
(15, 'Fashion Accessories', 'Fashion-Accessories', '0015'),
(16, 'Food & Beverage', 'Food-Beverage', '0016'),
(17, 'Furniture', 'Furniture', '0017'),
(18, 'Gifts & Crafts', 'Gifts-Crafts', '0018'),
(19, 'Health & Medical', 'Health-Medical', '0019'),
(20, 'Home & Garden', 'Home-Garden', '0020'),
(21, 'Home Appliances', 'Home-Appliances', '0021'),
(22, 'Lights & Lighting', 'Lights-Lighting', '0022'),
(23, 'Luggage, Bags & Cases', 'Luggage-Bags-Cases', '0023'),
(24, 'Machinery', 'Machinery', '0024'),
(25, 'Measurement & Analysis Instruments', 'Measurement-Analysis-Instruments', '0025'),
(26, 'Mechanical Parts & Fabrication Services', 'Mechanical-Parts-Fabrication-Services', '0026'),
(27, 'Minerals & Metallurgy', 'Minerals-Metallurgy', '0027'),
(28, 'Office & School Supplies', 'Office-School-Supplies', '0028'),
(29, 'Packaging & Printing', 'Packaging-Printing', '0029'),
(30, 'Rubber & Plastics', 'Rubber-Plastics', '0030'),
(31, 'Security & Protection', 'Security-Protection', '0031'),
(32, 'Service Equipment', 'Service-Equipment', '0032'),
(33, 'Shoes & Accessories', 'Shoes-Accessories', '0033'),
(34, 'Sports & Entertainment', 'Sports-Entertainment', '0034'),
(35, 'Telecommunications', 'Telecommunications', '0035'),
(36, 'Textiles & Leather Products', 'Textiles-Leather-Products', '0036'),
(37, 'Timepieces, Jewelry, Eyewear', 'Timepieces-Jewelry-Eyewear', '0037'),
(38, 'Tools', 'Tools', '0038'),
(39, 'Toys & Hobbies', 'Toys-Hobbies', '0039'),
(40, 'Transportation', 'Transportation', '0040'),
(41, 'Hardware', 'Hardware', '0041');
select setval('directoryindustry_idioid_seq', 41);

-- Countries: cReferred is the two-letter code.
insert into Nationals (cName, cReferred) values
('China', 'CN'),
('United States', 'US'),
('India', 'IN'),
('Germany', 'DE'),
('United Kingdom', 'GB'),
('France', 'FR'),
('Italy', 'IT'),
('Japan', 'JP'),
('Korea', 'KR'),
('Canada', 'CA'),
('Australia', 'AU'),
('Brazil', 'BR'),
('Russia', 'RU'),
('Spain', 'ES'),
('Mexico', 'MX'),
('Turkey', 'TR'),
('Vietnam', 'VN'),
('Thailand', 'TH'),
('Indonesia', 'ID'),
('Malaysia', 'MY'),
('United Arab Emirates', 'AE'),
('South Africa', 'ZA');

-- News list.
insert into PageSEO (cPageCode, cTitle, cKeywords, cDescription, cHeader) values
('news', 'Trade News - EvmeTro', 'trade news, industry news', 'The latest trade and industry news on EvmeTro.', 'Trade News');
-- Company directory pages ({0} = the industry name or the search key).
insert into PageSEO (cPageCode, cTitle, cKeywords, cDescription, cHeader) values
('companies', 'Company Directory - EvmeTro', 'companies, manufacturers, suppliers', 'Browse manufacturers and suppliers by industry.', 'Company Directory'),
('companylist', '{0} Companies - EvmeTro', '{0} companies, {0} suppliers', 'Manufacturers and suppliers of {0}.', '{0} Companies'),
('hot-index-newmanufacturers', 'New Manufacturers - EvmeTro', 'new manufacturers, suppliers', 'The newest manufacturers on EvmeTro.', 'New Manufacturers'),
('companytagsindexlist', '{0} Manufacturers - EvmeTro', '{0} manufacturers, {0} suppliers', 'Manufacturers of {0}.', '{0} Manufacturers'),
('searchcompanies', 'Search Companies: {0} - EvmeTro', '{0} companies', 'Companies named {0}.', 'Companies: {0}');
-- SEO of the product catalogue pages ({0} = the category's name).
insert into PageSEO (cPageCode, cTitle, cKeywords, cDescription, cHeader) values
('ProductDir', 'Product Catalogue - EvmeTro', 'products, catalogue, manufacturers, suppliers', 'Browse products by category on EvmeTro.', 'Product Catalogue'),
('ProductCalalog', '{0} - Products Catalogue - EvmeTro', '{0}, {0} manufacturers, {0} suppliers', 'Browse {0} products by category on EvmeTro.', '{0}'),
('ProductList', '{0} - Products - EvmeTro', '{0}, {0} manufacturers, {0} suppliers', '{0} products from manufacturers and suppliers on EvmeTro.', '{0}');
-- Account: the sign-up page, and the countries' dialling codes that it posts.
insert into PageSEO (cPageCode, cTitle, cKeywords, cDescription, cHeader) values
('register', 'Join Free - EvmeTro', 'register, join, b2b', 'Sign up for free on EvmeTro.', 'Join Free');
update Nationals n set cPhoneCode = v.c from (values ('CN','86'),('US','1'),('IN','91'),('DE','49'),('GB','44'),
('FR','33'),('IT','39'),('JP','81'),('KR','82'),('CA','1'),('AU','61'),('BR','55'),('RU','7'),('ES','34'),('MX','52'),
('TR','90'),('VN','84'),('TH','66'),('ID','62'),('MY','60'),('AE','971'),('ZA','27')) v(r, c) where n.cReferred = v.r;
-- Product keyword pages ({0} = the keyword, or the name SystemTAB holds for it) and the newest products.
insert into PageSEO (cPageCode, cTitle, cKeywords, cDescription, cHeader) values
('tagsubcategory_product_list', '{0} Products - EvmeTro', '{0}, {0} manufacturers, {0} suppliers', '{0} products from manufacturers and suppliers on EvmeTro.', '{0} Products'),
('user_tag_1', '{0} - Products - EvmeTro', '{0}, {0} products', 'Products of {0} on EvmeTro.', '{0}'),
('hot-index-newproducts', 'New Products - EvmeTro', 'new products', 'The newest products on EvmeTro.', 'New Products');
-- Buy leads: the list, the search ({0} = the key) and a lead ({7} = its topic).
insert into PageSEO (cPageCode, cTitle, cKeywords, cDescription, cHeader) values
('buyleads', 'Buy Leads - EvmeTro', 'buy leads, buyers, purchase requests', 'The newest buy leads on EvmeTro.', 'Buy Leads'),
('searchbuyleads', 'Buy Leads: {0} - EvmeTro', '{0} buy leads, {0} buyers', 'Buy leads for {0}.', 'Buy Leads: {0}'),
('buyleadsdatail', '{7} - Buy Lead - EvmeTro', '{7}, buy lead', 'Buy lead: {7}.', '{7}');
-- SEO of the sell-offer pages ({0} = the category, keyword or company name; srselllist {4} = the group;
-- leadsdatail {7} = the offer's topic).
insert into PageSEO (cPageCode, cTitle, cKeywords, cDescription, cHeader) values
('SellOfferDir', 'Sell Offers Catalogue - EvmeTro', 'sell offers, trade leads, suppliers', 'Browse sell offers by category on EvmeTro.', 'Sell Offers Catalogue'),
('SellOffercatalog', '{0} - Sell Offers Catalogue - EvmeTro', '{0} sell offers, {0} suppliers', 'Browse {0} sell offers by category on EvmeTro.', '{0}'),
('SellOfferlist', '{0} - Sell Offers - EvmeTro', '{0} sell offers, {0} suppliers', '{0} sell offers from suppliers on EvmeTro.', '{0}'),
('tagsubcategory_sell_list', '{0} Sell Offers - EvmeTro', '{0} sell offers, {0} suppliers', 'Sell offers of {0} from suppliers on EvmeTro.', '{0} Sell Offers'),
('user_tag_leads', '{0} Selling Leads - EvmeTro', '{0} selling leads, {0} sell offers', 'Selling leads of {0} on EvmeTro.', '{0} Selling Leads'),
('hot-index-newselloffers', 'New Sell Offers - EvmeTro', 'new sell offers, trade leads', 'The newest sell offers on EvmeTro.', 'New Sell Offers'),
('srallsell', 'Trade Leads of {0} - EvmeTro', '{0}, trade leads, sell offers', 'All trade leads of {0}.', '{0}'),
('srselllist', '{4} - Trade Leads of {0} - EvmeTro', '{4}, {0}, trade leads', 'The {4} trade leads of {0}.', '{0}'),
('leadsdatail', '{7} - {0} - EvmeTro', '{7}, {0}, sell offer', '{7} offered by {0} on EvmeTro.', '{7}');
-- SEO of the company showroom pages (TemplateOptimize; {0} = the company's name).
insert into TemplateOptimize (cPageName, cTitleFieldId, cKeywordId, cOdesc) values
('default', '{0} - Showroom - EvmeTro', '{0}, manufacturer, supplier', 'The showroom of {0} on EvmeTro.'),
('products', 'Products of {0} - EvmeTro', '{0} products', 'All products of {0}.'),
('product_class', 'Product Group - {0} - EvmeTro', '{0} products', 'A product group of {0}.'),
('aboutus', 'About {0} - EvmeTro', '{0} company profile', 'The company profile of {0}.'),
('contactus', 'Contact {0} - EvmeTro', '{0} contact', 'How to contact {0}.'),
('sitemap', 'Site Map - {0} - EvmeTro', '{0} site map', 'The site map of the showroom of {0}.'),
('certificates', 'Certificates of {0} - EvmeTro', '{0} certificates', 'The certificates of {0}.'),
('product_detail', 'Product Details - {0} - EvmeTro', '{0} products', 'A product of {0}.'),
('product_view', 'Product Picture - {0} - EvmeTro', '{0} products', 'A product picture of {0}.');
