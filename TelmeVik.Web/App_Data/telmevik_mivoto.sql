-- 数据库结构和基础数据
CREATE TABLE mivoto_City (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    City nvarchar(255),
    ParentID int,
    IsCity bit,
    CreatDatetime datetime
);
CREATE TABLE mivoto_review (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    R_username nvarchar(255),
    R_Pic nvarchar(255),
    R_Content nvarchar(255),
    R_datetime datetime,
    Room_ID int
);
CREATE TABLE mivoto_room (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    R_room nvarchar(255),
    R_city nvarchar(255),
    R_Creatdatetime datetime,
    R_Content nvarchar(255),
    R_type nvarchar(255),
    R_Pic nvarchar(255),
    R_TypeID int,
    R_Area nvarchar(255),
    R_IsCheck bit,
    R_StartDatetime datetime,
    R_EndDatetime datetime
);
CREATE TABLE mivoto_roomInfo (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    UserID int,
    RoomID int,
    CreatDatetime datetime
);
CREATE TABLE mivoto_Type (
    T_ID INTEGER PRIMARY KEY AUTOINCREMENT,
    T_Content nvarchar(255),
    T_Type nvarchar(255),
    T_cityID int,
    T_Check bit,
    T_Datetime datetime
);
CREATE TABLE mivoto_User (
    U_ID INTEGER PRIMARY KEY AUTOINCREMENT,
    U_username nvarchar(255),
    U_password nvarchar(255),
    U_Pic nvarchar(255),
    U_nickname nvarchar(255),
    U_qq nvarchar(255),
    U_wx nvarchar(255),
    U_tel nvarchar(255),
    U_city nvarchar(255),
    U_datetime datetime,
    U_Job nvarchar(255),
    U_Sex nvarchar(255)
);
CREATE TABLE mivoto_Alarm (
    Alarm_ID INTEGER PRIMARY KEY AUTOINCREMENT,
    User_ID int,
    Room_ID int,
    IsRead bit
);
INSERT INTO mivoto_City (ID, City, ParentID, IsCity, CreatDatetime) VALUES
    (1, '北京', 0, 1, '2026-01-01 00:00:00'),
    (2, '广东', 0, 0, '2026-01-01 00:00:00'),
    (3, '广州', 2, 1, '2026-01-01 00:00:00'),
    (4, '深圳', 2, 1, '2026-01-01 00:00:00');
INSERT INTO mivoto_Type (T_Content, T_Type, T_cityID, T_Check, T_Datetime) VALUES
    ('户外', '分类', 1, 1, '2026-01-01 00:00:00'),
    ('美食', '分类', 1, 1, '2026-01-01 00:00:00'),
    ('故宫', '热门', 1, 1, '2026-01-01 00:00:00'),
    ('长城', '热门', 1, 1, '2026-01-01 00:00:00');
