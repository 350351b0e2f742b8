CREATE TABLE Student (Name TEXT, Age TEXT, Address TEXT);
