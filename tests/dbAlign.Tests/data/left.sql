-- The left database of the comparison tests; right.sql differs from it in known ways.
create schema sales;
create table sales.region (id int primary key, name varchar(40));
create table customer (id int primary key, name varchar(50), email varchar(100) not null,
  city varchar(30) default 'Oslo', phone varchar(20), fax varchar(20), twitter varchar(30));
create table orders (id int primary key, customer_id int constraint fk_orders_customer references customer (id),
  ref varchar(20), placed date, amount numeric(10,2));
create index ix_orders_placed on orders (placed);
create unique index ux_orders_ref on orders (ref);
create table audit_log (id int, message text);
create view v_customer as select id, name, 'open  item' as label from customer;
create procedure archive_orders(days int) language sql as $$ delete from orders where placed < current_date - days $$;
create function order_total(customer int) returns numeric language sql as $$ select sum(amount) from orders where customer_id = customer $$;
-- longer than one 4000-character syscomments piece, with a space or another at every boundary
do $$ begin execute 'create procedure long_sum() language sql as $b$ select 1' || repeat(' + 1', 1100) || ' $b$'; end $$;
