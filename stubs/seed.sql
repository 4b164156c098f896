-- Seed of the SQL Server stand-in (tds_server.py): the member table that Default.aspx reads.
create table member (id integer primary key, name nvarchar(50), email nvarchar(100), joined datetime);
insert into member (name, email, joined) values
  ('Chen Mei', 'mei@example.com', '2010-03-01 09:00:00'),
  ('Lin Wei', 'wei@example.com', '2010-05-12 14:30:00'),
  ('Amy Wang', 'amy@example.com', '2011-01-20 08:15:00');
