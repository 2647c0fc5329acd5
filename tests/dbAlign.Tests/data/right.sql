-- The right database: name's type, email's nullability, city's default, the order of phone and
-- fax, the index names and properties, the foreign key's name, the view's formatting and the
-- procedure's text differ; twitter, audit_log and order_total are missing.
create schema sales;
create table sales.region (id int primary key, name varchar(40));
create table customer (id int primary key, name varchar(80), email varchar(100),
  city varchar(30) default 'Bergen', fax varchar(20), phone varchar(20));
create table orders (id int primary key, customer_id int constraint fk_order_customer references customer (id),
  ref varchar(20), placed date, amount numeric(10,2));
create index ix_orders_date on orders (placed);
create index ux_orders_ref on orders (ref);
create view v_customer as select id, name, 'open item' as label from customer;
create procedure archive_orders(days int) language sql as $$ delete from orders where placed <= current_date - days $$;
