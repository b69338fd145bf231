-- マスタデータ
CREATE TABLE dungeon (boss_id INTEGER, monster_list TEXT);
INSERT INTO dungeon VALUES (5, '1,2,3,4,5'), (8, '6,7,8');

CREATE TABLE monster (id INTEGER PRIMARY KEY);
INSERT INTO monster VALUES (1), (2), (3), (4), (5), (6), (7), (8);

-- type: 1 回復, 2 召喚, 3 ランダム召喚
CREATE TABLE item (id INTEGER PRIMARY KEY, type INTEGER);
INSERT INTO item VALUES (1, 1), (2, 1), (3, 2), (4, 3);

-- summon_type: 召喚するアイテムの種別
CREATE TABLE character (id INTEGER PRIMARY KEY, summon_type INTEGER);
INSERT INTO character VALUES (1, 2), (2, 2), (3, 3), (4, 3);

CREATE TABLE localize (ja TEXT, en TEXT, zh TEXT);
INSERT INTO localize VALUES ('【報酬詳細】', '[Reward Details]', '【奖励详情】');
