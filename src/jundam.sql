create table jundam (jno integer, jname text, jyear text, jban text, jsubj text, hakgi1 text, hakgi2 text);
create table yearyc1 (jno integer);
create table yearyc2 (jno integer);
