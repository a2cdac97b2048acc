create table if not exists glmast (
  brancode int not null, vochtype varchar(10) not null, vochno varchar(20) not null, vochdate date,
  corrcode varchar(20), prtyname varchar(100), address varchar(200), telno varchar(50),
  cartcode varchar(20), cartamnt decimal(14,2), remarks varchar(200), refno varchar(50), vatno varchar(50),
  invdiscp decimal(8,2), invdisca decimal(14,2), iscancel int, cancuser varchar(50), cancdttm datetime,
  primary key (brancode, vochtype, vochno)
);
create table if not exists glaccts (
  brancode int, acctcode varchar(20), acctdesc varchar(100), address varchar(200), telno varchar(50)
);
create table if not exists gltran (
  brancode int, vochtype varchar(10), vochno varchar(20), tranno int, iscancel int
);
create table if not exists gllink (
  brancode int, vochtype varchar(10), vochno varchar(20)
);
create table if not exists ictran (
  brancode int, vochtype varchar(10), vochno varchar(20), tranno int, locacode int, itemcode int,
  qty decimal(14,3), qtyc decimal(14,3), qtyp decimal(14,3), rate decimal(14,2), amount decimal(14,2),
  discpct decimal(8,2), discamnt decimal(14,2), staxpct decimal(8,2), staxamnt decimal(14,2), netamnt decimal(14,2),
  invdiscp decimal(8,2), invdisca decimal(14,2), batchid varchar(30), iscancel int
);
create table if not exists icloca (
  brancode int, locacode int, locadesc varchar(100), iscancel int, inactive int
);
create table if not exists icitems (
  itemcode int, itemdesc varchar(100), refitemcode varchar(30), pkngunit varchar(10),
  packsize decimal(14,3), wtpunit decimal(14,3), iscancel int, inactive int
);
create table if not exists icitemrate (
  brancode int, itemcode int, prprice decimal(14,2), staxpct decimal(8,2), iscancel int
);
create table if not exists icunits (
  unitcode varchar(10), unitdesc varchar(50)
);
