-- p16.db: the game's config tables (read by Cfg.DoInit through JDLib.DataBase).
-- One table per cfg_* row class; columns are the class's mapped properties. Rows: what the start path needs.
-- Build: sqlite3 p16.db < p16.sql

BEGIN TRANSACTION;

CREATE TABLE cfg_state_build ("lv" INTEGER, "times" INTEGER, "metal" INTEGER, "crystal" INTEGER, "energy" INTEGER, "exp" INTEGER, "face" INTEGER);

CREATE TABLE cfg_lv_state ("lv" INTEGER, "exp" INTEGER, "store_metal" INTEGER, "store_crystal" INTEGER);
INSERT INTO cfg_lv_state ("lv", "exp", "store_metal", "store_crystal") VALUES (1, 1000, 100000, 100000);
INSERT INTO cfg_lv_state ("lv", "exp", "store_metal", "store_crystal") VALUES (2, 2000, 200000, 200000);
INSERT INTO cfg_lv_state ("lv", "exp", "store_metal", "store_crystal") VALUES (3, 3000, 300000, 300000);
INSERT INTO cfg_lv_state ("lv", "exp", "store_metal", "store_crystal") VALUES (4, 4000, 400000, 400000);
INSERT INTO cfg_lv_state ("lv", "exp", "store_metal", "store_crystal") VALUES (5, 5000, 500000, 500000);

CREATE TABLE cfg_state_reward ("type" INTEGER, "count" INTEGER, "reward" TEXT);

CREATE TABLE cfg_lv_role ("role_lv" INTEGER, "role_exp" INTEGER, "desc" TEXT, "remind" INTEGER, "reward" TEXT, "tili_buy" INTEGER);
INSERT INTO cfg_lv_role ("role_lv", "role_exp", "desc", "remind", "reward", "tili_buy") VALUES (1, 100, '', 0, '', 5);
INSERT INTO cfg_lv_role ("role_lv", "role_exp", "desc", "remind", "reward", "tili_buy") VALUES (2, 400, '', 0, '', 5);
INSERT INTO cfg_lv_role ("role_lv", "role_exp", "desc", "remind", "reward", "tili_buy") VALUES (3, 900, '', 0, '', 5);
INSERT INTO cfg_lv_role ("role_lv", "role_exp", "desc", "remind", "reward", "tili_buy") VALUES (4, 1600, '', 0, '', 5);
INSERT INTO cfg_lv_role ("role_lv", "role_exp", "desc", "remind", "reward", "tili_buy") VALUES (5, 2500, '', 0, '', 6);
INSERT INTO cfg_lv_role ("role_lv", "role_exp", "desc", "remind", "reward", "tili_buy") VALUES (6, 3600, '', 0, '', 6);
INSERT INTO cfg_lv_role ("role_lv", "role_exp", "desc", "remind", "reward", "tili_buy") VALUES (7, 4900, '', 0, '', 6);
INSERT INTO cfg_lv_role ("role_lv", "role_exp", "desc", "remind", "reward", "tili_buy") VALUES (8, 6400, '', 0, '', 6);
INSERT INTO cfg_lv_role ("role_lv", "role_exp", "desc", "remind", "reward", "tili_buy") VALUES (9, 8100, '', 0, '', 6);
INSERT INTO cfg_lv_role ("role_lv", "role_exp", "desc", "remind", "reward", "tili_buy") VALUES (10, 10000, '', 0, '', 7);

CREATE TABLE cfg_lv_office ("office_lv" INTEGER, "office_name" TEXT, "office_desc" TEXT, "att_mod" TEXT, "need_face" INTEGER, "need_item" TEXT);
INSERT INTO cfg_lv_office ("office_lv", "office_name", "office_desc", "att_mod", "need_face", "need_item") VALUES (0, '列兵', '攻击+{0}%', '0', 0, '');
INSERT INTO cfg_lv_office ("office_lv", "office_name", "office_desc", "att_mod", "need_face", "need_item") VALUES (1, '少尉', '攻击+{0}%', '2', 1000, '');
INSERT INTO cfg_lv_office ("office_lv", "office_name", "office_desc", "att_mod", "need_face", "need_item") VALUES (2, '中尉', '攻击+{0}%', '4', 2000, '');
INSERT INTO cfg_lv_office ("office_lv", "office_name", "office_desc", "att_mod", "need_face", "need_item") VALUES (3, '上尉', '攻击+{0}%', '6', 3000, '');

CREATE TABLE cfg_lv_yard ("lv" INTEGER, "monst_max" INTEGER, "monst_lv_max" INTEGER, "monst_qua_max" INTEGER, "lvup_cost" INTEGER, "repair_cost" TEXT);
INSERT INTO cfg_lv_yard ("lv", "monst_max", "monst_lv_max", "monst_qua_max", "lvup_cost", "repair_cost") VALUES (1, 1, 5, 1, 15, '1|500');
INSERT INTO cfg_lv_yard ("lv", "monst_max", "monst_lv_max", "monst_qua_max", "lvup_cost", "repair_cost") VALUES (2, 2, 10, 2, 20, '1|1000');
INSERT INTO cfg_lv_yard ("lv", "monst_max", "monst_lv_max", "monst_qua_max", "lvup_cost", "repair_cost") VALUES (3, 3, 15, 3, 30, '1|1500');
INSERT INTO cfg_lv_yard ("lv", "monst_max", "monst_lv_max", "monst_qua_max", "lvup_cost", "repair_cost") VALUES (4, 4, 20, 4, 40, '1|2000');
INSERT INTO cfg_lv_yard ("lv", "monst_max", "monst_lv_max", "monst_qua_max", "lvup_cost", "repair_cost") VALUES (5, 5, 25, 5, 50, '1|2500');

CREATE TABLE cfg_rebel_dungeon ("mid" INTEGER, "chapter" INTEGER, "type" INTEGER, "mname" TEXT, "ship_reward" TEXT, "sign" TEXT, "pos" TEXT);

CREATE TABLE cfg_battle_ship ("ship_id" INTEGER, "name" TEXT, "type" INTEGER, "display" TEXT, "star_lv" INTEGER, "qua" INTEGER, "battle_weight" INTEGER, "ship_trait" INTEGER, "itemid" INTEGER, "first_atk_ts" REAL, "atk_interval" REAL, "desc" TEXT, "turn_to_item_num" INTEGER, "honour_coin" INTEGER, "itemno" INTEGER, "equip_slot_type" TEXT, "stat_mod" TEXT, "step_item_num_set" TEXT, "begin_stat_lv" INTEGER, "hit" INTEGER, "miss" INTEGER, "score" INTEGER);

CREATE TABLE cfg_lv_ship ("ship_type" INTEGER, "lv" INTEGER, "exp" INTEGER);
INSERT INTO cfg_lv_ship ("ship_type", "lv", "exp") VALUES (1, 1, 0);
INSERT INTO cfg_lv_ship ("ship_type", "lv", "exp") VALUES (1, 2, 2000);
INSERT INTO cfg_lv_ship ("ship_type", "lv", "exp") VALUES (1, 3, 6000);
INSERT INTO cfg_lv_ship ("ship_type", "lv", "exp") VALUES (1, 4, 12000);
INSERT INTO cfg_lv_ship ("ship_type", "lv", "exp") VALUES (1, 5, 20000);
INSERT INTO cfg_lv_ship ("ship_type", "lv", "exp") VALUES (1, 6, 30000);
INSERT INTO cfg_lv_ship ("ship_type", "lv", "exp") VALUES (1, 7, 42000);
INSERT INTO cfg_lv_ship ("ship_type", "lv", "exp") VALUES (1, 8, 56000);
INSERT INTO cfg_lv_ship ("ship_type", "lv", "exp") VALUES (1, 9, 72000);
INSERT INTO cfg_lv_ship ("ship_type", "lv", "exp") VALUES (1, 10, 90000);
INSERT INTO cfg_lv_ship ("ship_type", "lv", "exp") VALUES (2, 1, 0);
INSERT INTO cfg_lv_ship ("ship_type", "lv", "exp") VALUES (2, 2, 2000);
INSERT INTO cfg_lv_ship ("ship_type", "lv", "exp") VALUES (2, 3, 6000);
INSERT INTO cfg_lv_ship ("ship_type", "lv", "exp") VALUES (2, 4, 12000);
INSERT INTO cfg_lv_ship ("ship_type", "lv", "exp") VALUES (2, 5, 20000);
INSERT INTO cfg_lv_ship ("ship_type", "lv", "exp") VALUES (2, 6, 30000);
INSERT INTO cfg_lv_ship ("ship_type", "lv", "exp") VALUES (2, 7, 42000);
INSERT INTO cfg_lv_ship ("ship_type", "lv", "exp") VALUES (2, 8, 56000);
INSERT INTO cfg_lv_ship ("ship_type", "lv", "exp") VALUES (2, 9, 72000);
INSERT INTO cfg_lv_ship ("ship_type", "lv", "exp") VALUES (2, 10, 90000);
INSERT INTO cfg_lv_ship ("ship_type", "lv", "exp") VALUES (3, 1, 0);
INSERT INTO cfg_lv_ship ("ship_type", "lv", "exp") VALUES (3, 2, 2000);
INSERT INTO cfg_lv_ship ("ship_type", "lv", "exp") VALUES (3, 3, 6000);
INSERT INTO cfg_lv_ship ("ship_type", "lv", "exp") VALUES (3, 4, 12000);
INSERT INTO cfg_lv_ship ("ship_type", "lv", "exp") VALUES (3, 5, 20000);
INSERT INTO cfg_lv_ship ("ship_type", "lv", "exp") VALUES (3, 6, 30000);
INSERT INTO cfg_lv_ship ("ship_type", "lv", "exp") VALUES (3, 7, 42000);
INSERT INTO cfg_lv_ship ("ship_type", "lv", "exp") VALUES (3, 8, 56000);
INSERT INTO cfg_lv_ship ("ship_type", "lv", "exp") VALUES (3, 9, 72000);
INSERT INTO cfg_lv_ship ("ship_type", "lv", "exp") VALUES (3, 10, 90000);
INSERT INTO cfg_lv_ship ("ship_type", "lv", "exp") VALUES (4, 1, 0);
INSERT INTO cfg_lv_ship ("ship_type", "lv", "exp") VALUES (4, 2, 2000);
INSERT INTO cfg_lv_ship ("ship_type", "lv", "exp") VALUES (4, 3, 6000);
INSERT INTO cfg_lv_ship ("ship_type", "lv", "exp") VALUES (4, 4, 12000);
INSERT INTO cfg_lv_ship ("ship_type", "lv", "exp") VALUES (4, 5, 20000);
INSERT INTO cfg_lv_ship ("ship_type", "lv", "exp") VALUES (4, 6, 30000);
INSERT INTO cfg_lv_ship ("ship_type", "lv", "exp") VALUES (4, 7, 42000);
INSERT INTO cfg_lv_ship ("ship_type", "lv", "exp") VALUES (4, 8, 56000);
INSERT INTO cfg_lv_ship ("ship_type", "lv", "exp") VALUES (4, 9, 72000);
INSERT INTO cfg_lv_ship ("ship_type", "lv", "exp") VALUES (4, 10, 90000);
INSERT INTO cfg_lv_ship ("ship_type", "lv", "exp") VALUES (5, 1, 0);
INSERT INTO cfg_lv_ship ("ship_type", "lv", "exp") VALUES (5, 2, 2000);
INSERT INTO cfg_lv_ship ("ship_type", "lv", "exp") VALUES (5, 3, 6000);
INSERT INTO cfg_lv_ship ("ship_type", "lv", "exp") VALUES (5, 4, 12000);
INSERT INTO cfg_lv_ship ("ship_type", "lv", "exp") VALUES (5, 5, 20000);
INSERT INTO cfg_lv_ship ("ship_type", "lv", "exp") VALUES (5, 6, 30000);
INSERT INTO cfg_lv_ship ("ship_type", "lv", "exp") VALUES (5, 7, 42000);
INSERT INTO cfg_lv_ship ("ship_type", "lv", "exp") VALUES (5, 8, 56000);
INSERT INTO cfg_lv_ship ("ship_type", "lv", "exp") VALUES (5, 9, 72000);
INSERT INTO cfg_lv_ship ("ship_type", "lv", "exp") VALUES (5, 10, 90000);

CREATE TABLE cfg_dungeon_monst ("ship_id" INTEGER, "name" TEXT, "type" INTEGER, "display" TEXT, "star_lv" INTEGER, "qua" INTEGER, "cannon" INTEGER, "laser" INTEGER, "missile" INTEGER, "plane" INTEGER, "armor" INTEGER, "shield" INTEGER, "anti_aircraft" INTEGER, "hp_max" INTEGER, "miss" INTEGER, "atk_interval" INTEGER, "first_atk_ts" INTEGER);

CREATE TABLE cfg_monst ("ship_id" INTEGER, "name" TEXT, "type" INTEGER, "display" TEXT, "star_lv" INTEGER, "qua" INTEGER, "cannon" INTEGER, "laser" INTEGER, "missile" INTEGER, "plane" INTEGER, "armor" INTEGER, "shield" INTEGER, "anti_aircraft" INTEGER, "hp_max" INTEGER, "miss" INTEGER, "atk_interval" INTEGER, "first_atk_ts" INTEGER, "ship_lv" INTEGER);

CREATE TABLE cfg_special_monst ("ship_id" INTEGER, "name" TEXT, "type" INTEGER, "display" TEXT, "star_lv" INTEGER, "qua" INTEGER, "cannon" INTEGER, "laser" INTEGER, "missile" INTEGER, "plane" INTEGER, "armor" INTEGER, "shield" INTEGER, "anti_aircraft" INTEGER, "hp_max" INTEGER, "miss" INTEGER, "atk_interval" INTEGER, "first_atk_ts" INTEGER, "ship_lv" INTEGER);

CREATE TABLE cfg_monst_yard ("ship_id" INTEGER, "name" TEXT, "type" INTEGER, "display" TEXT, "star_lv" INTEGER, "qua" INTEGER, "cannon" INTEGER, "laser" INTEGER, "missile" INTEGER, "plane" INTEGER, "armor" INTEGER, "shield" INTEGER, "anti_aircraft" INTEGER, "hp_max" INTEGER, "miss" INTEGER, "atk_interval" INTEGER, "first_atk_ts" INTEGER, "ship_lv" INTEGER, "image" TEXT);

CREATE TABLE cfg_ship_qua ("qua_id" INTEGER, "ship_qua_mod" INTEGER, "ship_qua_step_mod" INTEGER);
INSERT INTO cfg_ship_qua ("qua_id", "ship_qua_mod", "ship_qua_step_mod") VALUES (1, 10000, 500);
INSERT INTO cfg_ship_qua ("qua_id", "ship_qua_mod", "ship_qua_step_mod") VALUES (2, 11000, 500);
INSERT INTO cfg_ship_qua ("qua_id", "ship_qua_mod", "ship_qua_step_mod") VALUES (3, 12000, 500);
INSERT INTO cfg_ship_qua ("qua_id", "ship_qua_mod", "ship_qua_step_mod") VALUES (4, 13000, 500);
INSERT INTO cfg_ship_qua ("qua_id", "ship_qua_mod", "ship_qua_step_mod") VALUES (5, 14000, 500);
INSERT INTO cfg_ship_qua ("qua_id", "ship_qua_mod", "ship_qua_step_mod") VALUES (6, 15000, 500);

CREATE TABLE cfg_ship_trait ("id" INTEGER, "fire" INTEGER, "shield" INTEGER, "anti_aircraft" INTEGER, "hp_max" INTEGER);

CREATE TABLE cfg_fight ("ship_type" INTEGER, "cannon" INTEGER, "missile" INTEGER, "laser" INTEGER, "plane" INTEGER, "armor" INTEGER, "shield" INTEGER, "anti_aircraft" INTEGER, "hp" INTEGER);
INSERT INTO cfg_fight ("ship_type", "cannon", "missile", "laser", "plane", "armor", "shield", "anti_aircraft", "hp") VALUES (1, 100, 100, 100, 100, 100, 100, 100, 1000);
INSERT INTO cfg_fight ("ship_type", "cannon", "missile", "laser", "plane", "armor", "shield", "anti_aircraft", "hp") VALUES (2, 100, 100, 100, 100, 100, 100, 100, 1000);
INSERT INTO cfg_fight ("ship_type", "cannon", "missile", "laser", "plane", "armor", "shield", "anti_aircraft", "hp") VALUES (3, 100, 100, 100, 100, 100, 100, 100, 1000);
INSERT INTO cfg_fight ("ship_type", "cannon", "missile", "laser", "plane", "armor", "shield", "anti_aircraft", "hp") VALUES (4, 100, 100, 100, 100, 100, 100, 100, 1000);
INSERT INTO cfg_fight ("ship_type", "cannon", "missile", "laser", "plane", "armor", "shield", "anti_aircraft", "hp") VALUES (5, 100, 100, 100, 100, 100, 100, 100, 1000);

CREATE TABLE cfg_item ("itemid" INTEGER, "name" TEXT, "desc" TEXT, "use_desc" TEXT, "use_num" INTEGER, "type" INTEGER, "usage" INTEGER, "qua" INTEGER, "show_seq" INTEGER, "show_in_bag" INTEGER, "icon1" TEXT, "icon2" TEXT, "icon3" TEXT);
INSERT INTO cfg_item ("itemid", "name", "desc", "use_desc", "use_num", "type", "usage", "qua", "show_seq", "show_in_bag", "icon1", "icon2", "icon3") VALUES (1, '金属', '金属', '', 1, 0, 0, 1, 1, 1, '1', '1', '1');
INSERT INTO cfg_item ("itemid", "name", "desc", "use_desc", "use_num", "type", "usage", "qua", "show_seq", "show_in_bag", "icon1", "icon2", "icon3") VALUES (2, '晶体', '晶体', '', 1, 0, 0, 1, 2, 1, '2', '2', '2');
INSERT INTO cfg_item ("itemid", "name", "desc", "use_desc", "use_num", "type", "usage", "qua", "show_seq", "show_in_bag", "icon1", "icon2", "icon3") VALUES (3, '能源', '能源', '', 1, 0, 0, 1, 3, 1, '3', '3', '3');
INSERT INTO cfg_item ("itemid", "name", "desc", "use_desc", "use_num", "type", "usage", "qua", "show_seq", "show_in_bag", "icon1", "icon2", "icon3") VALUES (18, '功勋', '功勋', '', 1, 0, 0, 2, 4, 0, '18', '18', '18');
INSERT INTO cfg_item ("itemid", "name", "desc", "use_desc", "use_num", "type", "usage", "qua", "show_seq", "show_in_bag", "icon1", "icon2", "icon3") VALUES (14005, '身份芯片', '可修改一次指挥官名字和头像', '', 1, 1, 0, 2, 5, 1, '14005', '14005', '14005');
INSERT INTO cfg_item ("itemid", "name", "desc", "use_desc", "use_num", "type", "usage", "qua", "show_seq", "show_in_bag", "icon1", "icon2", "icon3") VALUES (14007, '初级舰船经验书', '初级舰船经验书', '', 1, 1, 0, 2, 6, 1, '14007', '14007', '14007');
INSERT INTO cfg_item ("itemid", "name", "desc", "use_desc", "use_num", "type", "usage", "qua", "show_seq", "show_in_bag", "icon1", "icon2", "icon3") VALUES (14008, '中级舰船经验书', '中级舰船经验书', '', 1, 1, 0, 3, 7, 1, '14008', '14008', '14008');
INSERT INTO cfg_item ("itemid", "name", "desc", "use_desc", "use_num", "type", "usage", "qua", "show_seq", "show_in_bag", "icon1", "icon2", "icon3") VALUES (14009, '高级舰船经验书', '高级舰船经验书', '', 1, 1, 0, 4, 8, 1, '14009', '14009', '14009');
INSERT INTO cfg_item ("itemid", "name", "desc", "use_desc", "use_num", "type", "usage", "qua", "show_seq", "show_in_bag", "icon1", "icon2", "icon3") VALUES (15001, '建造队列(1天)', '建造队列(1天)', '', 1, 1, 0, 3, 9, 1, '15001', '15001', '15001');
INSERT INTO cfg_item ("itemid", "name", "desc", "use_desc", "use_num", "type", "usage", "qua", "show_seq", "show_in_bag", "icon1", "icon2", "icon3") VALUES (15002, '建造队列(7天)', '建造队列(7天)', '', 1, 1, 0, 4, 10, 1, '15002', '15002', '15002');

CREATE TABLE cfg_item_price ("itemid" INTEGER, "gold" INTEGER);
INSERT INTO cfg_item_price ("itemid", "gold") VALUES (14005, 10);
INSERT INTO cfg_item_price ("itemid", "gold") VALUES (14007, 5);
INSERT INTO cfg_item_price ("itemid", "gold") VALUES (14008, 20);
INSERT INTO cfg_item_price ("itemid", "gold") VALUES (14009, 100);
INSERT INTO cfg_item_price ("itemid", "gold") VALUES (15001, 200);
INSERT INTO cfg_item_price ("itemid", "gold") VALUES (15002, 500);

CREATE TABLE cfg_lv_shop ("lv" INTEGER, "exp" INTEGER);
INSERT INTO cfg_lv_shop ("lv", "exp") VALUES (1, 100);
INSERT INTO cfg_lv_shop ("lv", "exp") VALUES (2, 200);
INSERT INTO cfg_lv_shop ("lv", "exp") VALUES (3, 300);
INSERT INTO cfg_lv_shop ("lv", "exp") VALUES (4, 400);
INSERT INTO cfg_lv_shop ("lv", "exp") VALUES (5, 500);

CREATE TABLE cfg_lv_radar_shop ("lv" INTEGER, "exp" INTEGER);
INSERT INTO cfg_lv_radar_shop ("lv", "exp") VALUES (1, 100);
INSERT INTO cfg_lv_radar_shop ("lv", "exp") VALUES (2, 200);
INSERT INTO cfg_lv_radar_shop ("lv", "exp") VALUES (3, 300);
INSERT INTO cfg_lv_radar_shop ("lv", "exp") VALUES (4, 400);
INSERT INTO cfg_lv_radar_shop ("lv", "exp") VALUES (5, 500);

CREATE TABLE cfg_talent ("id" INTEGER, "type" INTEGER, "level" INTEGER, "qua" INTEGER, "buff" INTEGER, "building_level" INTEGER, "need_gold" INTEGER, "time" INTEGER);
INSERT INTO cfg_talent ("id", "type", "level", "qua", "buff", "building_level", "need_gold", "time") VALUES (1, 1, 1, 1, 1500, 1, 100, 3600);
INSERT INTO cfg_talent ("id", "type", "level", "qua", "buff", "building_level", "need_gold", "time") VALUES (2, 1, 2, 2, 3000, 2, 200, 3600);
INSERT INTO cfg_talent ("id", "type", "level", "qua", "buff", "building_level", "need_gold", "time") VALUES (3, 2, 1, 1, 3600, 1, 100, 3600);
INSERT INTO cfg_talent ("id", "type", "level", "qua", "buff", "building_level", "need_gold", "time") VALUES (4, 2, 2, 2, 7200, 2, 200, 3600);

CREATE TABLE cfg_equip ("id" INTEGER, "type" INTEGER, "model" INTEGER, "name" TEXT, "desc" TEXT, "qua" INTEGER, "star" INTEGER, "cannon" INTEGER, "laser" INTEGER, "missile" INTEGER, "plane" INTEGER, "armor" INTEGER, "shield" INTEGER, "anti_aircraft" INTEGER, "hp" INTEGER, "needitem" TEXT, "icon" TEXT, "icon2" TEXT);

CREATE TABLE cfg_equip_slot ("equip_index" INTEGER, "lv" INTEGER);
INSERT INTO cfg_equip_slot ("equip_index", "lv") VALUES (0, 1);
INSERT INTO cfg_equip_slot ("equip_index", "lv") VALUES (1, 11);
INSERT INTO cfg_equip_slot ("equip_index", "lv") VALUES (2, 21);

CREATE TABLE cfg_radar ("id" INTEGER, "name" TEXT, "desc" TEXT, "icon" INTEGER, "icon2" TEXT, "quailty" INTEGER, "slot" INTEGER, "upgrade_max_level" INTEGER, "main_attr_group" TEXT, "extra_attr_group" TEXT, "extra_min_num" TEXT, "extra_max_num" TEXT, "extra_limit_num" TEXT);

CREATE TABLE cfg_radar_attribute ("id" INTEGER, "name" TEXT, "desc" TEXT, "desc_params" TEXT, "condition" TEXT, "icon" INTEGER, "place" INTEGER, "type" INTEGER, "min_quality" INTEGER, "tips" TEXT, "main_attr_desc" TEXT);

CREATE TABLE cfg_radar_upgrade ("upgrade_lv" INTEGER, "need_wire" INTEGER, "return_wire" INTEGER, "extra_upgrade" INTEGER, "value_add_rate" INTEGER);

CREATE TABLE cfg_radar_shop ("id" INTEGER, "place" INTEGER, "sell_item" TEXT, "cost_item" TEXT, "shop_level_limit" INTEGER);

CREATE TABLE cfg_lv_building ("building_type" INTEGER, "building_level" INTEGER, "name" TEXT, "icon" TEXT, "need_metal" INTEGER, "need_crystal" INTEGER, "need_energy" INTEGER, "need_time" INTEGER, "auto_seq" INTEGER);
INSERT INTO cfg_lv_building ("building_type", "building_level", "name", "icon", "need_metal", "need_crystal", "need_energy", "need_time", "auto_seq") VALUES (1, 1, '金属矿场', 'building_1', 100, 100, 50, 30, 1);
INSERT INTO cfg_lv_building ("building_type", "building_level", "name", "icon", "need_metal", "need_crystal", "need_energy", "need_time", "auto_seq") VALUES (1, 2, '金属矿场', 'building_1', 400, 400, 200, 60, 1);
INSERT INTO cfg_lv_building ("building_type", "building_level", "name", "icon", "need_metal", "need_crystal", "need_energy", "need_time", "auto_seq") VALUES (1, 3, '金属矿场', 'building_1', 900, 900, 450, 90, 1);
INSERT INTO cfg_lv_building ("building_type", "building_level", "name", "icon", "need_metal", "need_crystal", "need_energy", "need_time", "auto_seq") VALUES (1, 4, '金属矿场', 'building_1', 1600, 1600, 800, 120, 1);
INSERT INTO cfg_lv_building ("building_type", "building_level", "name", "icon", "need_metal", "need_crystal", "need_energy", "need_time", "auto_seq") VALUES (1, 5, '金属矿场', 'building_1', 2500, 2500, 1250, 150, 1);
INSERT INTO cfg_lv_building ("building_type", "building_level", "name", "icon", "need_metal", "need_crystal", "need_energy", "need_time", "auto_seq") VALUES (2, 1, '晶体矿场', 'building_2', 100, 100, 50, 30, 2);
INSERT INTO cfg_lv_building ("building_type", "building_level", "name", "icon", "need_metal", "need_crystal", "need_energy", "need_time", "auto_seq") VALUES (2, 2, '晶体矿场', 'building_2', 400, 400, 200, 60, 2);
INSERT INTO cfg_lv_building ("building_type", "building_level", "name", "icon", "need_metal", "need_crystal", "need_energy", "need_time", "auto_seq") VALUES (2, 3, '晶体矿场', 'building_2', 900, 900, 450, 90, 2);
INSERT INTO cfg_lv_building ("building_type", "building_level", "name", "icon", "need_metal", "need_crystal", "need_energy", "need_time", "auto_seq") VALUES (2, 4, '晶体矿场', 'building_2', 1600, 1600, 800, 120, 2);
INSERT INTO cfg_lv_building ("building_type", "building_level", "name", "icon", "need_metal", "need_crystal", "need_energy", "need_time", "auto_seq") VALUES (2, 5, '晶体矿场', 'building_2', 2500, 2500, 1250, 150, 2);
INSERT INTO cfg_lv_building ("building_type", "building_level", "name", "icon", "need_metal", "need_crystal", "need_energy", "need_time", "auto_seq") VALUES (3, 1, '能源矿场', 'building_3', 100, 100, 50, 30, 3);
INSERT INTO cfg_lv_building ("building_type", "building_level", "name", "icon", "need_metal", "need_crystal", "need_energy", "need_time", "auto_seq") VALUES (3, 2, '能源矿场', 'building_3', 400, 400, 200, 60, 3);
INSERT INTO cfg_lv_building ("building_type", "building_level", "name", "icon", "need_metal", "need_crystal", "need_energy", "need_time", "auto_seq") VALUES (3, 3, '能源矿场', 'building_3', 900, 900, 450, 90, 3);
INSERT INTO cfg_lv_building ("building_type", "building_level", "name", "icon", "need_metal", "need_crystal", "need_energy", "need_time", "auto_seq") VALUES (3, 4, '能源矿场', 'building_3', 1600, 1600, 800, 120, 3);
INSERT INTO cfg_lv_building ("building_type", "building_level", "name", "icon", "need_metal", "need_crystal", "need_energy", "need_time", "auto_seq") VALUES (3, 5, '能源矿场', 'building_3', 2500, 2500, 1250, 150, 3);
INSERT INTO cfg_lv_building ("building_type", "building_level", "name", "icon", "need_metal", "need_crystal", "need_energy", "need_time", "auto_seq") VALUES (6, 1, '科研中心', 'building_6', 100, 100, 50, 30, 4);
INSERT INTO cfg_lv_building ("building_type", "building_level", "name", "icon", "need_metal", "need_crystal", "need_energy", "need_time", "auto_seq") VALUES (6, 2, '科研中心', 'building_6', 400, 400, 200, 60, 4);
INSERT INTO cfg_lv_building ("building_type", "building_level", "name", "icon", "need_metal", "need_crystal", "need_energy", "need_time", "auto_seq") VALUES (6, 3, '科研中心', 'building_6', 900, 900, 450, 90, 4);
INSERT INTO cfg_lv_building ("building_type", "building_level", "name", "icon", "need_metal", "need_crystal", "need_energy", "need_time", "auto_seq") VALUES (6, 4, '科研中心', 'building_6', 1600, 1600, 800, 120, 4);
INSERT INTO cfg_lv_building ("building_type", "building_level", "name", "icon", "need_metal", "need_crystal", "need_energy", "need_time", "auto_seq") VALUES (6, 5, '科研中心', 'building_6', 2500, 2500, 1250, 150, 4);
INSERT INTO cfg_lv_building ("building_type", "building_level", "name", "icon", "need_metal", "need_crystal", "need_energy", "need_time", "auto_seq") VALUES (7, 1, '飞船工厂', 'building_7', 100, 100, 50, 30, 5);
INSERT INTO cfg_lv_building ("building_type", "building_level", "name", "icon", "need_metal", "need_crystal", "need_energy", "need_time", "auto_seq") VALUES (7, 2, '飞船工厂', 'building_7', 400, 400, 200, 60, 5);
INSERT INTO cfg_lv_building ("building_type", "building_level", "name", "icon", "need_metal", "need_crystal", "need_energy", "need_time", "auto_seq") VALUES (7, 3, '飞船工厂', 'building_7', 900, 900, 450, 90, 5);
INSERT INTO cfg_lv_building ("building_type", "building_level", "name", "icon", "need_metal", "need_crystal", "need_energy", "need_time", "auto_seq") VALUES (7, 4, '飞船工厂', 'building_7', 1600, 1600, 800, 120, 5);
INSERT INTO cfg_lv_building ("building_type", "building_level", "name", "icon", "need_metal", "need_crystal", "need_energy", "need_time", "auto_seq") VALUES (7, 5, '飞船工厂', 'building_7', 2500, 2500, 1250, 150, 5);
INSERT INTO cfg_lv_building ("building_type", "building_level", "name", "icon", "need_metal", "need_crystal", "need_energy", "need_time", "auto_seq") VALUES (8, 1, '军港', 'building_8', 100, 100, 50, 30, 6);
INSERT INTO cfg_lv_building ("building_type", "building_level", "name", "icon", "need_metal", "need_crystal", "need_energy", "need_time", "auto_seq") VALUES (8, 2, '军港', 'building_8', 400, 400, 200, 60, 6);
INSERT INTO cfg_lv_building ("building_type", "building_level", "name", "icon", "need_metal", "need_crystal", "need_energy", "need_time", "auto_seq") VALUES (8, 3, '军港', 'building_8', 900, 900, 450, 90, 6);
INSERT INTO cfg_lv_building ("building_type", "building_level", "name", "icon", "need_metal", "need_crystal", "need_energy", "need_time", "auto_seq") VALUES (8, 4, '军港', 'building_8', 1600, 1600, 800, 120, 6);
INSERT INTO cfg_lv_building ("building_type", "building_level", "name", "icon", "need_metal", "need_crystal", "need_energy", "need_time", "auto_seq") VALUES (8, 5, '军港', 'building_8', 2500, 2500, 1250, 150, 6);
INSERT INTO cfg_lv_building ("building_type", "building_level", "name", "icon", "need_metal", "need_crystal", "need_energy", "need_time", "auto_seq") VALUES (9, 1, '商城', 'building_9', 100, 100, 50, 30, 7);
INSERT INTO cfg_lv_building ("building_type", "building_level", "name", "icon", "need_metal", "need_crystal", "need_energy", "need_time", "auto_seq") VALUES (10, 1, '指挥中心', 'building_10', 100, 100, 50, 30, 8);
INSERT INTO cfg_lv_building ("building_type", "building_level", "name", "icon", "need_metal", "need_crystal", "need_energy", "need_time", "auto_seq") VALUES (10, 2, '指挥中心', 'building_10', 400, 400, 200, 60, 8);
INSERT INTO cfg_lv_building ("building_type", "building_level", "name", "icon", "need_metal", "need_crystal", "need_energy", "need_time", "auto_seq") VALUES (10, 3, '指挥中心', 'building_10', 900, 900, 450, 1800, 8);
INSERT INTO cfg_lv_building ("building_type", "building_level", "name", "icon", "need_metal", "need_crystal", "need_energy", "need_time", "auto_seq") VALUES (10, 4, '指挥中心', 'building_10', 1600, 1600, 800, 3600, 8);
INSERT INTO cfg_lv_building ("building_type", "building_level", "name", "icon", "need_metal", "need_crystal", "need_energy", "need_time", "auto_seq") VALUES (10, 5, '指挥中心', 'building_10', 2500, 2500, 1250, 7200, 8);
INSERT INTO cfg_lv_building ("building_type", "building_level", "name", "icon", "need_metal", "need_crystal", "need_energy", "need_time", "auto_seq") VALUES (11, 1, '雷达站', 'building_11', 100, 100, 50, 30, 9);
INSERT INTO cfg_lv_building ("building_type", "building_level", "name", "icon", "need_metal", "need_crystal", "need_energy", "need_time", "auto_seq") VALUES (11, 2, '雷达站', 'building_11', 400, 400, 200, 60, 9);
INSERT INTO cfg_lv_building ("building_type", "building_level", "name", "icon", "need_metal", "need_crystal", "need_energy", "need_time", "auto_seq") VALUES (11, 3, '雷达站', 'building_11', 900, 900, 450, 90, 9);
INSERT INTO cfg_lv_building ("building_type", "building_level", "name", "icon", "need_metal", "need_crystal", "need_energy", "need_time", "auto_seq") VALUES (11, 4, '雷达站', 'building_11', 1600, 1600, 800, 120, 9);
INSERT INTO cfg_lv_building ("building_type", "building_level", "name", "icon", "need_metal", "need_crystal", "need_energy", "need_time", "auto_seq") VALUES (11, 5, '雷达站', 'building_11', 2500, 2500, 1250, 150, 9);
INSERT INTO cfg_lv_building ("building_type", "building_level", "name", "icon", "need_metal", "need_crystal", "need_energy", "need_time", "auto_seq") VALUES (21, 1, '机器人工厂A', 'building_21', 100, 100, 50, 30, 10);
INSERT INTO cfg_lv_building ("building_type", "building_level", "name", "icon", "need_metal", "need_crystal", "need_energy", "need_time", "auto_seq") VALUES (21, 2, '机器人工厂A', 'building_21', 400, 400, 200, 60, 10);
INSERT INTO cfg_lv_building ("building_type", "building_level", "name", "icon", "need_metal", "need_crystal", "need_energy", "need_time", "auto_seq") VALUES (21, 3, '机器人工厂A', 'building_21', 900, 900, 450, 90, 10);
INSERT INTO cfg_lv_building ("building_type", "building_level", "name", "icon", "need_metal", "need_crystal", "need_energy", "need_time", "auto_seq") VALUES (21, 4, '机器人工厂A', 'building_21', 1600, 1600, 800, 120, 10);
INSERT INTO cfg_lv_building ("building_type", "building_level", "name", "icon", "need_metal", "need_crystal", "need_energy", "need_time", "auto_seq") VALUES (21, 5, '机器人工厂A', 'building_21', 2500, 2500, 1250, 150, 10);
INSERT INTO cfg_lv_building ("building_type", "building_level", "name", "icon", "need_metal", "need_crystal", "need_energy", "need_time", "auto_seq") VALUES (22, 1, '机器人工厂B', 'building_22', 100, 100, 50, 30, 11);
INSERT INTO cfg_lv_building ("building_type", "building_level", "name", "icon", "need_metal", "need_crystal", "need_energy", "need_time", "auto_seq") VALUES (22, 2, '机器人工厂B', 'building_22', 400, 400, 200, 60, 11);
INSERT INTO cfg_lv_building ("building_type", "building_level", "name", "icon", "need_metal", "need_crystal", "need_energy", "need_time", "auto_seq") VALUES (22, 3, '机器人工厂B', 'building_22', 900, 900, 450, 90, 11);
INSERT INTO cfg_lv_building ("building_type", "building_level", "name", "icon", "need_metal", "need_crystal", "need_energy", "need_time", "auto_seq") VALUES (22, 4, '机器人工厂B', 'building_22', 1600, 1600, 800, 120, 11);
INSERT INTO cfg_lv_building ("building_type", "building_level", "name", "icon", "need_metal", "need_crystal", "need_energy", "need_time", "auto_seq") VALUES (22, 5, '机器人工厂B', 'building_22', 2500, 2500, 1250, 150, 11);
INSERT INTO cfg_lv_building ("building_type", "building_level", "name", "icon", "need_metal", "need_crystal", "need_energy", "need_time", "auto_seq") VALUES (23, 1, '机器人工厂C', 'building_23', 100, 100, 50, 30, 12);
INSERT INTO cfg_lv_building ("building_type", "building_level", "name", "icon", "need_metal", "need_crystal", "need_energy", "need_time", "auto_seq") VALUES (23, 2, '机器人工厂C', 'building_23', 400, 400, 200, 60, 12);
INSERT INTO cfg_lv_building ("building_type", "building_level", "name", "icon", "need_metal", "need_crystal", "need_energy", "need_time", "auto_seq") VALUES (23, 3, '机器人工厂C', 'building_23', 900, 900, 450, 90, 12);
INSERT INTO cfg_lv_building ("building_type", "building_level", "name", "icon", "need_metal", "need_crystal", "need_energy", "need_time", "auto_seq") VALUES (23, 4, '机器人工厂C', 'building_23', 1600, 1600, 800, 120, 12);
INSERT INTO cfg_lv_building ("building_type", "building_level", "name", "icon", "need_metal", "need_crystal", "need_energy", "need_time", "auto_seq") VALUES (23, 5, '机器人工厂C', 'building_23', 2500, 2500, 1250, 150, 12);
INSERT INTO cfg_lv_building ("building_type", "building_level", "name", "icon", "need_metal", "need_crystal", "need_energy", "need_time", "auto_seq") VALUES (26, 1, '星际议会', 'building_26', 100, 100, 50, 30, 13);
INSERT INTO cfg_lv_building ("building_type", "building_level", "name", "icon", "need_metal", "need_crystal", "need_energy", "need_time", "auto_seq") VALUES (28, 1, '材料工坊', 'building_28', 100, 100, 50, 30, 14);
INSERT INTO cfg_lv_building ("building_type", "building_level", "name", "icon", "need_metal", "need_crystal", "need_energy", "need_time", "auto_seq") VALUES (28, 2, '材料工坊', 'building_28', 400, 400, 200, 60, 14);
INSERT INTO cfg_lv_building ("building_type", "building_level", "name", "icon", "need_metal", "need_crystal", "need_energy", "need_time", "auto_seq") VALUES (28, 3, '材料工坊', 'building_28', 900, 900, 450, 90, 14);
INSERT INTO cfg_lv_building ("building_type", "building_level", "name", "icon", "need_metal", "need_crystal", "need_energy", "need_time", "auto_seq") VALUES (28, 4, '材料工坊', 'building_28', 1600, 1600, 800, 120, 14);
INSERT INTO cfg_lv_building ("building_type", "building_level", "name", "icon", "need_metal", "need_crystal", "need_energy", "need_time", "auto_seq") VALUES (28, 5, '材料工坊', 'building_28', 2500, 2500, 1250, 150, 14);
INSERT INTO cfg_lv_building ("building_type", "building_level", "name", "icon", "need_metal", "need_crystal", "need_energy", "need_time", "auto_seq") VALUES (31, 1, '金属仓库', 'building_31', 100, 100, 50, 30, 15);
INSERT INTO cfg_lv_building ("building_type", "building_level", "name", "icon", "need_metal", "need_crystal", "need_energy", "need_time", "auto_seq") VALUES (31, 2, '金属仓库', 'building_31', 400, 400, 200, 60, 15);
INSERT INTO cfg_lv_building ("building_type", "building_level", "name", "icon", "need_metal", "need_crystal", "need_energy", "need_time", "auto_seq") VALUES (31, 3, '金属仓库', 'building_31', 900, 900, 450, 90, 15);
INSERT INTO cfg_lv_building ("building_type", "building_level", "name", "icon", "need_metal", "need_crystal", "need_energy", "need_time", "auto_seq") VALUES (31, 4, '金属仓库', 'building_31', 1600, 1600, 800, 120, 15);
INSERT INTO cfg_lv_building ("building_type", "building_level", "name", "icon", "need_metal", "need_crystal", "need_energy", "need_time", "auto_seq") VALUES (31, 5, '金属仓库', 'building_31', 2500, 2500, 1250, 150, 15);
INSERT INTO cfg_lv_building ("building_type", "building_level", "name", "icon", "need_metal", "need_crystal", "need_energy", "need_time", "auto_seq") VALUES (32, 1, '晶体仓库', 'building_32', 100, 100, 50, 30, 16);
INSERT INTO cfg_lv_building ("building_type", "building_level", "name", "icon", "need_metal", "need_crystal", "need_energy", "need_time", "auto_seq") VALUES (32, 2, '晶体仓库', 'building_32', 400, 400, 200, 60, 16);
INSERT INTO cfg_lv_building ("building_type", "building_level", "name", "icon", "need_metal", "need_crystal", "need_energy", "need_time", "auto_seq") VALUES (32, 3, '晶体仓库', 'building_32', 900, 900, 450, 90, 16);
INSERT INTO cfg_lv_building ("building_type", "building_level", "name", "icon", "need_metal", "need_crystal", "need_energy", "need_time", "auto_seq") VALUES (32, 4, '晶体仓库', 'building_32', 1600, 1600, 800, 120, 16);
INSERT INTO cfg_lv_building ("building_type", "building_level", "name", "icon", "need_metal", "need_crystal", "need_energy", "need_time", "auto_seq") VALUES (32, 5, '晶体仓库', 'building_32', 2500, 2500, 1250, 150, 16);
INSERT INTO cfg_lv_building ("building_type", "building_level", "name", "icon", "need_metal", "need_crystal", "need_energy", "need_time", "auto_seq") VALUES (33, 1, '能源仓库', 'building_33', 100, 100, 50, 30, 17);
INSERT INTO cfg_lv_building ("building_type", "building_level", "name", "icon", "need_metal", "need_crystal", "need_energy", "need_time", "auto_seq") VALUES (33, 2, '能源仓库', 'building_33', 400, 400, 200, 60, 17);
INSERT INTO cfg_lv_building ("building_type", "building_level", "name", "icon", "need_metal", "need_crystal", "need_energy", "need_time", "auto_seq") VALUES (33, 3, '能源仓库', 'building_33', 900, 900, 450, 90, 17);
INSERT INTO cfg_lv_building ("building_type", "building_level", "name", "icon", "need_metal", "need_crystal", "need_energy", "need_time", "auto_seq") VALUES (33, 4, '能源仓库', 'building_33', 1600, 1600, 800, 120, 17);
INSERT INTO cfg_lv_building ("building_type", "building_level", "name", "icon", "need_metal", "need_crystal", "need_energy", "need_time", "auto_seq") VALUES (33, 5, '能源仓库', 'building_33', 2500, 2500, 1250, 150, 17);

CREATE TABLE cfg_building_unlock ("building_pos" INTEGER, "building_type" INTEGER, "user_lv" INTEGER, "main_lv" INTEGER, "mission_id" INTEGER, "dungeon_id" INTEGER, "unlock_type" INTEGER, "unlock_item" TEXT);
INSERT INTO cfg_building_unlock ("building_pos", "building_type", "user_lv", "main_lv", "mission_id", "dungeon_id", "unlock_type", "unlock_item") VALUES (101, 1, 0, 0, 0, 0, 0, '');
INSERT INTO cfg_building_unlock ("building_pos", "building_type", "user_lv", "main_lv", "mission_id", "dungeon_id", "unlock_type", "unlock_item") VALUES (201, 2, 0, 0, 0, 0, 0, '');
INSERT INTO cfg_building_unlock ("building_pos", "building_type", "user_lv", "main_lv", "mission_id", "dungeon_id", "unlock_type", "unlock_item") VALUES (301, 3, 0, 0, 0, 0, 0, '');
INSERT INTO cfg_building_unlock ("building_pos", "building_type", "user_lv", "main_lv", "mission_id", "dungeon_id", "unlock_type", "unlock_item") VALUES (6, 6, 0, 0, 0, 0, 0, '');
INSERT INTO cfg_building_unlock ("building_pos", "building_type", "user_lv", "main_lv", "mission_id", "dungeon_id", "unlock_type", "unlock_item") VALUES (7, 7, 0, 0, 0, 0, 0, '');
INSERT INTO cfg_building_unlock ("building_pos", "building_type", "user_lv", "main_lv", "mission_id", "dungeon_id", "unlock_type", "unlock_item") VALUES (8, 8, 0, 0, 0, 0, 0, '');
INSERT INTO cfg_building_unlock ("building_pos", "building_type", "user_lv", "main_lv", "mission_id", "dungeon_id", "unlock_type", "unlock_item") VALUES (9, 9, 0, 0, 0, 0, 0, '');
INSERT INTO cfg_building_unlock ("building_pos", "building_type", "user_lv", "main_lv", "mission_id", "dungeon_id", "unlock_type", "unlock_item") VALUES (10, 10, 0, 0, 0, 0, 0, '');
INSERT INTO cfg_building_unlock ("building_pos", "building_type", "user_lv", "main_lv", "mission_id", "dungeon_id", "unlock_type", "unlock_item") VALUES (11, 11, 0, 0, 0, 0, 0, '');
INSERT INTO cfg_building_unlock ("building_pos", "building_type", "user_lv", "main_lv", "mission_id", "dungeon_id", "unlock_type", "unlock_item") VALUES (21, 21, 0, 0, 0, 0, 0, '');
INSERT INTO cfg_building_unlock ("building_pos", "building_type", "user_lv", "main_lv", "mission_id", "dungeon_id", "unlock_type", "unlock_item") VALUES (22, 22, 0, 2, 0, 0, 1, '');
INSERT INTO cfg_building_unlock ("building_pos", "building_type", "user_lv", "main_lv", "mission_id", "dungeon_id", "unlock_type", "unlock_item") VALUES (23, 23, 0, 2, 0, 0, 1, '');
INSERT INTO cfg_building_unlock ("building_pos", "building_type", "user_lv", "main_lv", "mission_id", "dungeon_id", "unlock_type", "unlock_item") VALUES (26, 26, 0, 2, 0, 0, 1, '');
INSERT INTO cfg_building_unlock ("building_pos", "building_type", "user_lv", "main_lv", "mission_id", "dungeon_id", "unlock_type", "unlock_item") VALUES (28, 28, 0, 0, 0, 0, 0, '');
INSERT INTO cfg_building_unlock ("building_pos", "building_type", "user_lv", "main_lv", "mission_id", "dungeon_id", "unlock_type", "unlock_item") VALUES (31, 31, 0, 0, 0, 0, 0, '');
INSERT INTO cfg_building_unlock ("building_pos", "building_type", "user_lv", "main_lv", "mission_id", "dungeon_id", "unlock_type", "unlock_item") VALUES (32, 32, 0, 0, 0, 0, 0, '');
INSERT INTO cfg_building_unlock ("building_pos", "building_type", "user_lv", "main_lv", "mission_id", "dungeon_id", "unlock_type", "unlock_item") VALUES (33, 33, 0, 0, 0, 0, 0, '');

CREATE TABLE cfg_lv_barr ("barr_lv" INTEGER, "barr_max" INTEGER, "barr_speed" INTEGER, "barr_time" INTEGER, "free_queue" INTEGER);
INSERT INTO cfg_lv_barr ("barr_lv", "barr_max", "barr_speed", "barr_time", "free_queue") VALUES (1, 500, 1, 3600, 1);
INSERT INTO cfg_lv_barr ("barr_lv", "barr_max", "barr_speed", "barr_time", "free_queue") VALUES (2, 1000, 2, 3600, 1);
INSERT INTO cfg_lv_barr ("barr_lv", "barr_max", "barr_speed", "barr_time", "free_queue") VALUES (3, 300, 3, 3600, 1);
INSERT INTO cfg_lv_barr ("barr_lv", "barr_max", "barr_speed", "barr_time", "free_queue") VALUES (4, 400, 4, 3600, 1);
INSERT INTO cfg_lv_barr ("barr_lv", "barr_max", "barr_speed", "barr_time", "free_queue") VALUES (5, 500, 5, 3600, 1);

CREATE TABLE cfg_lv_gold_barr ("g_lv" INTEGER, "g_add_max" INTEGER, "need_gold" INTEGER);
INSERT INTO cfg_lv_gold_barr ("g_lv", "g_add_max", "need_gold") VALUES (1, 100, 50);
INSERT INTO cfg_lv_gold_barr ("g_lv", "g_add_max", "need_gold") VALUES (2, 200, 100);

CREATE TABLE cfg_lv_barr_upgrade ("lv" INTEGER, "ulv" INTEGER, "tip_ulv" INTEGER, "need_item" TEXT, "total_ts" INTEGER);
INSERT INTO cfg_lv_barr_upgrade ("lv", "ulv", "tip_ulv", "need_item", "total_ts") VALUES (1, 5, 3, '', 7200);
INSERT INTO cfg_lv_barr_upgrade ("lv", "ulv", "tip_ulv", "need_item", "total_ts") VALUES (2, 10, 8, '1|5000', 10800);
INSERT INTO cfg_lv_barr_upgrade ("lv", "ulv", "tip_ulv", "need_item", "total_ts") VALUES (3, 15, 13, '2|10000', 14400);

CREATE TABLE cfg_lv_store ("store_type" INTEGER, "store_lv" INTEGER, "store_max" INTEGER, "fight_mod" INTEGER);
INSERT INTO cfg_lv_store ("store_type", "store_lv", "store_max", "fight_mod") VALUES (31, 1, 50000, 10);
INSERT INTO cfg_lv_store ("store_type", "store_lv", "store_max", "fight_mod") VALUES (31, 2, 100000, 20);
INSERT INTO cfg_lv_store ("store_type", "store_lv", "store_max", "fight_mod") VALUES (31, 3, 150000, 30);
INSERT INTO cfg_lv_store ("store_type", "store_lv", "store_max", "fight_mod") VALUES (31, 4, 200000, 40);
INSERT INTO cfg_lv_store ("store_type", "store_lv", "store_max", "fight_mod") VALUES (31, 5, 250000, 50);
INSERT INTO cfg_lv_store ("store_type", "store_lv", "store_max", "fight_mod") VALUES (32, 1, 50000, 10);
INSERT INTO cfg_lv_store ("store_type", "store_lv", "store_max", "fight_mod") VALUES (32, 2, 100000, 20);
INSERT INTO cfg_lv_store ("store_type", "store_lv", "store_max", "fight_mod") VALUES (32, 3, 150000, 30);
INSERT INTO cfg_lv_store ("store_type", "store_lv", "store_max", "fight_mod") VALUES (32, 4, 200000, 40);
INSERT INTO cfg_lv_store ("store_type", "store_lv", "store_max", "fight_mod") VALUES (32, 5, 250000, 50);
INSERT INTO cfg_lv_store ("store_type", "store_lv", "store_max", "fight_mod") VALUES (33, 1, 25000, 10);
INSERT INTO cfg_lv_store ("store_type", "store_lv", "store_max", "fight_mod") VALUES (33, 2, 50000, 20);
INSERT INTO cfg_lv_store ("store_type", "store_lv", "store_max", "fight_mod") VALUES (33, 3, 75000, 30);
INSERT INTO cfg_lv_store ("store_type", "store_lv", "store_max", "fight_mod") VALUES (33, 4, 100000, 40);
INSERT INTO cfg_lv_store ("store_type", "store_lv", "store_max", "fight_mod") VALUES (33, 5, 125000, 50);

CREATE TABLE cfg_lv_res ("building_type" INTEGER, "building_level" INTEGER, "output_hour" INTEGER);
INSERT INTO cfg_lv_res ("building_type", "building_level", "output_hour") VALUES (1, 1, 500);
INSERT INTO cfg_lv_res ("building_type", "building_level", "output_hour") VALUES (1, 2, 1000);
INSERT INTO cfg_lv_res ("building_type", "building_level", "output_hour") VALUES (1, 3, 1500);
INSERT INTO cfg_lv_res ("building_type", "building_level", "output_hour") VALUES (1, 4, 2000);
INSERT INTO cfg_lv_res ("building_type", "building_level", "output_hour") VALUES (1, 5, 2500);
INSERT INTO cfg_lv_res ("building_type", "building_level", "output_hour") VALUES (2, 1, 500);
INSERT INTO cfg_lv_res ("building_type", "building_level", "output_hour") VALUES (2, 2, 1000);
INSERT INTO cfg_lv_res ("building_type", "building_level", "output_hour") VALUES (2, 3, 1500);
INSERT INTO cfg_lv_res ("building_type", "building_level", "output_hour") VALUES (2, 4, 2000);
INSERT INTO cfg_lv_res ("building_type", "building_level", "output_hour") VALUES (2, 5, 2500);
INSERT INTO cfg_lv_res ("building_type", "building_level", "output_hour") VALUES (3, 1, 250);
INSERT INTO cfg_lv_res ("building_type", "building_level", "output_hour") VALUES (3, 2, 500);
INSERT INTO cfg_lv_res ("building_type", "building_level", "output_hour") VALUES (3, 3, 750);
INSERT INTO cfg_lv_res ("building_type", "building_level", "output_hour") VALUES (3, 4, 1000);
INSERT INTO cfg_lv_res ("building_type", "building_level", "output_hour") VALUES (3, 5, 1250);

CREATE TABLE cfg_tech ("tid" INTEGER, "ttype" INTEGER, "tlv" INTEGER, "name" TEXT, "desc" TEXT, "icon" TEXT, "tvalue" INTEGER, "totalstep" INTEGER, "needtime" REAL, "needitem" TEXT, "tidneed" TEXT, "blvneed2" INTEGER);
INSERT INTO cfg_tech ("tid", "ttype", "tlv", "name", "desc", "icon", "tvalue", "totalstep", "needtime", "needitem", "tidneed", "blvneed2") VALUES (1001, 1001, 1, '资源产量', '提高{0}%', 'tech_1001', 500, 5, 60.0, '1|1000', '', 1);
INSERT INTO cfg_tech ("tid", "ttype", "tlv", "name", "desc", "icon", "tvalue", "totalstep", "needtime", "needitem", "tidneed", "blvneed2") VALUES (1002, 1001, 2, '资源产量', '提高{0}%', 'tech_1001', 1000, 5, 120.0, '1|2000', '1001', 2);
INSERT INTO cfg_tech ("tid", "ttype", "tlv", "name", "desc", "icon", "tvalue", "totalstep", "needtime", "needitem", "tidneed", "blvneed2") VALUES (2001, 2001, 1, '建造速度', '提高{0}%', 'tech_2001', 500, 5, 60.0, '1|1000', '', 1);
INSERT INTO cfg_tech ("tid", "ttype", "tlv", "name", "desc", "icon", "tvalue", "totalstep", "needtime", "needitem", "tidneed", "blvneed2") VALUES (2002, 2001, 2, '建造速度', '提高{0}%', 'tech_2001', 1000, 5, 120.0, '1|2000', '2001', 2);

CREATE TABLE cfg_work_shop ("team_type" INTEGER, "blv_need" INTEGER, "graph_qua" INTEGER, "produce_time" INTEGER, "product_need" TEXT);

CREATE TABLE cfg_vip_shop ("id" INTEGER, "type" INTEGER, "place" INTEGER, "name" TEXT, "desc" TEXT, "itemid" INTEGER, "buy_itemid" INTEGER, "count" INTEGER, "max_gold" INTEGER, "reduce_buy_gold" INTEGER, "gold_inc" INTEGER, "gift_contents" TEXT, "group_exchange" INTEGER, "condition" TEXT, "shop_lv_max_buy" TEXT);

CREATE TABLE cfg_mail ("id" INTEGER, "type" INTEGER, "in_title" TEXT, "in_desc" TEXT, "out_title" TEXT, "out_desc" TEXT);
INSERT INTO cfg_mail ("id", "type", "in_title", "in_desc", "out_title", "out_desc") VALUES (1, 1, '系统邮件', '欢迎来到星际!', '系统邮件', '欢迎来到星际!');

CREATE TABLE cfg_mission ("tid" INTEGER, "gtype" INTEGER, "name" TEXT, "mission_desc" TEXT, "mission_finish" TEXT, "need_count" INTEGER, "value" INTEGER, "reward" TEXT, "show_group" INTEGER, "show_seq" INTEGER, "auto_click" INTEGER);
INSERT INTO cfg_mission ("tid", "gtype", "name", "mission_desc", "mission_finish", "need_count", "value", "reward", "show_group", "show_seq", "auto_click") VALUES (1, 1, '升级指挥中心', '将指挥中心升级到2级', 'building|10', 1, 2, '1|1000', 0, 1, 0);
INSERT INTO cfg_mission ("tid", "gtype", "name", "mission_desc", "mission_finish", "need_count", "value", "reward", "show_group", "show_seq", "auto_click") VALUES (2, 1, '升级金属矿场', '将金属矿场升级到2级', 'building|1', 1, 2, '2|1000', 0, 2, 0);

CREATE TABLE cfg_state_mission ("tid" INTEGER, "mission_desc" TEXT, "need_count" INTEGER, "point_remind" INTEGER, "reward_res" TEXT, "reward_other" TEXT, "click" TEXT);

CREATE TABLE cfg_slxf ("tid" INTEGER, "gtype" INTEGER, "name" TEXT, "mission_desc" TEXT, "mission_finish" TEXT, "need_count" INTEGER, "value" INTEGER, "reward" TEXT, "show_group" INTEGER, "show_seq" INTEGER, "auto_click" INTEGER);

CREATE TABLE cfg_ship_preunlock_mission ("ship_id" INTEGER, "mission_id" INTEGER);

CREATE TABLE cfg_npc_castle_name ("area" INTEGER, "planet_id" INTEGER, "name" TEXT);
INSERT INTO cfg_npc_castle_name ("area", "planet_id", "name") VALUES (1, 0, '星区1');
INSERT INTO cfg_npc_castle_name ("area", "planet_id", "name") VALUES (2, 0, '星区2');
INSERT INTO cfg_npc_castle_name ("area", "planet_id", "name") VALUES (3, 0, '星区3');

CREATE TABLE cfg_icon_open ("id" INTEGER, "icon" TEXT, "area" INTEGER, "user_lv" INTEGER, "mission_id" INTEGER);
INSERT INTO cfg_icon_open ("id", "icon", "area", "user_lv", "mission_id") VALUES (16, 'chat', 4, 1, 0);
INSERT INTO cfg_icon_open ("id", "icon", "area", "user_lv", "mission_id") VALUES (17, 'world', 4, 1, 0);
INSERT INTO cfg_icon_open ("id", "icon", "area", "user_lv", "mission_id") VALUES (18, 'fleet', 4, 1, 0);
INSERT INTO cfg_icon_open ("id", "icon", "area", "user_lv", "mission_id") VALUES (19, 'task', 4, 1, 0);
INSERT INTO cfg_icon_open ("id", "icon", "area", "user_lv", "mission_id") VALUES (20, 'mail', 4, 1, 0);
INSERT INTO cfg_icon_open ("id", "icon", "area", "user_lv", "mission_id") VALUES (21, 'bag', 4, 1, 0);
INSERT INTO cfg_icon_open ("id", "icon", "area", "user_lv", "mission_id") VALUES (22, 'setting', 4, 1, 0);
INSERT INTO cfg_icon_open ("id", "icon", "area", "user_lv", "mission_id") VALUES (23, 'rank', 4, 1, 0);
INSERT INTO cfg_icon_open ("id", "icon", "area", "user_lv", "mission_id") VALUES (24, 'state', 4, 1, 0);
INSERT INTO cfg_icon_open ("id", "icon", "area", "user_lv", "mission_id") VALUES (28, 'base', 4, 1, 0);
INSERT INTO cfg_icon_open ("id", "icon", "area", "user_lv", "mission_id") VALUES (31, 'stages', 4, 1, 0);

CREATE TABLE cfg_item_way ("itemid" INTEGER, "way1" TEXT, "way1_icon" TEXT, "way1_limit" TEXT, "way2" TEXT, "way2_icon" TEXT, "way2_limit" TEXT, "way3" TEXT, "way3_icon" TEXT, "way3_limit" TEXT, "way4" TEXT, "way4_icon" TEXT, "way4_limit" TEXT);

CREATE TABLE cfg_ship_display ("id" INTEGER, "desc1" TEXT, "desc2" TEXT, "desc2_color" TEXT);

CREATE TABLE cfg_dialogue ("id" INTEGER, "place" INTEGER, "icon" INTEGER, "title" TEXT, "word" TEXT, "param" TEXT);

CREATE TABLE cfg_act ("aid" INTEGER, "priority" INTEGER, "act_title" TEXT, "act_desc" TEXT, "no_end" INTEGER);

CREATE TABLE cfg_act_xksr_shop ("id" INTEGER, "itemid" INTEGER, "step" INTEGER, "reward" TEXT, "buy_itemid" INTEGER, "reduce_buy_gold" INTEGER, "max_gold" INTEGER, "count" INTEGER, "name" TEXT);

CREATE TABLE cfg_act_2003 ("tid" INTEGER, "aid" INTEGER, "name" TEXT, "desc" TEXT, "need_count" INTEGER, "reward" TEXT);

CREATE TABLE cfg_act_2019 ("tid" INTEGER, "aid" INTEGER, "name" TEXT, "desc" TEXT, "need_count" INTEGER, "reward" TEXT);

CREATE TABLE cfg_month_privilege ("id" INTEGER, "name" TEXT, "item" INTEGER);

CREATE TABLE cfg_ship_tech_clone ("id" TEXT, "ship_id" INTEGER, "type" INTEGER, "pro_id" INTEGER, "name" TEXT, "desc" TEXT, "condition" TEXT, "need_upstar" INTEGER, "laser" INTEGER, "aircraft" INTEGER, "shield" INTEGER, "anti_air" INTEGER, "hp" INTEGER);

CREATE TABLE cfg_payment ("id" INTEGER, "name" TEXT, "desc" TEXT, "qua" INTEGER, "price" REAL, "intimacy" INTEGER);

CREATE TABLE cfg_chief_rights ("id" INTEGER, "note" TEXT, "job0" INTEGER, "job1" INTEGER, "job2" INTEGER, "job3" INTEGER, "job4" INTEGER);
INSERT INTO cfg_chief_rights ("id", "note", "job0", "job1", "job2", "job3", "job4") VALUES (1, '基地战攻击加成', 0, 5, 10, 15, 20);
INSERT INTO cfg_chief_rights ("id", "note", "job0", "job1", "job2", "job3", "job4") VALUES (2, '免费集结跳跃次数', 0, 1, 2, 3, 5);
INSERT INTO cfg_chief_rights ("id", "note", "job0", "job1", "job2", "job3", "job4") VALUES (3, '免费重建次数', 1, 1, 2, 2, 3);

CREATE TABLE cfg_throne_commander ("lv" INTEGER, "exp" INTEGER, "need_lv" TEXT, "ship_num" INTEGER);
INSERT INTO cfg_throne_commander ("lv", "exp", "need_lv", "ship_num") VALUES (1, 1000, '1|3|19,2|2|19,1|4|24,4|6|29', 1);
INSERT INTO cfg_throne_commander ("lv", "exp", "need_lv", "ship_num") VALUES (2, 2000, '1|3|18,2|2|18,1|4|23,4|6|28', 2);
INSERT INTO cfg_throne_commander ("lv", "exp", "need_lv", "ship_num") VALUES (3, 3000, '1|3|17,2|2|17,1|4|22,4|6|27', 3);
INSERT INTO cfg_throne_commander ("lv", "exp", "need_lv", "ship_num") VALUES (4, 4000, '1|3|16,2|2|16,1|4|21,4|6|26', 4);
INSERT INTO cfg_throne_commander ("lv", "exp", "need_lv", "ship_num") VALUES (5, 5000, '1|3|15,2|2|15,1|4|20,4|6|25', 5);

CREATE TABLE cfg_thronehall ("id" INTEGER, "type" INTEGER, "param" INTEGER, "name" TEXT, "desc" TEXT, "monster_name" TEXT, "monster_lv" INTEGER, "monster_num" INTEGER);

CREATE TABLE cfg_lang_translate ("id" INTEGER, "lang_code" TEXT, "name" TEXT, "auto_trans" INTEGER);
INSERT INTO cfg_lang_translate ("id", "lang_code", "name", "auto_trans") VALUES (1, 'zh', '简体中文', 1);
INSERT INTO cfg_lang_translate ("id", "lang_code", "name", "auto_trans") VALUES (2, 'en', 'English', 1);

CREATE TABLE cfg_user_map_res ("resid" INTEGER, "name" TEXT, "desc" TEXT, "name_type" INTEGER, "cost" TEXT, "output" TEXT, "land_type" INTEGER, "land_lv" INTEGER);

CREATE TABLE cfg_world_mission_detail ("tid" INTEGER, "name" TEXT, "desc" TEXT);

CREATE TABLE cfg_help ("id" INTEGER, "title" TEXT, "desc" TEXT);
INSERT INTO cfg_help ("id", "title", "desc") VALUES (1, '指挥官', '提升指挥官等级可以解锁更多建筑与功能。');
INSERT INTO cfg_help ("id", "title", "desc") VALUES (2, '建造队列', '建造队列决定可以同时升级的建筑数量。');

-- start path: the seed player's first ship, its trait, and the map farms the world hands out
INSERT INTO cfg_battle_ship ("ship_id", "name", "type", "display", "star_lv", "qua", "battle_weight", "ship_trait", "itemid", "first_atk_ts", "atk_interval", "desc", "turn_to_item_num", "honour_coin", "itemno", "equip_slot_type", "stat_mod", "step_item_num_set", "begin_stat_lv", "hit", "miss", "score") VALUES (101001, '歼星舰', 1, '101001', 1, 1, 1, 1, 4101, 1.0, 1.0, '初始舰船', 10, 0, 10, '1|1,2|6,3|8', '1000|1000|1000|1000|1000|1000|1000', '10|20|30|40', 1, 0, 0, 100);
INSERT INTO cfg_ship_trait ("id", "fire", "shield", "anti_aircraft", "hp_max") VALUES (1, 60, 50, 40, 50);
INSERT INTO cfg_user_map_res ("resid", "name", "desc", "name_type", "cost", "output", "land_type", "land_lv") VALUES (1, '金属矿田', '消耗能源开采，产出金属', 0, '3|-500', '1|5000', 502, 1);
INSERT INTO cfg_user_map_res ("resid", "name", "desc", "name_type", "cost", "output", "land_type", "land_lv") VALUES (2, '晶体矿田', '消耗能源开采，产出晶体', 0, '3|-500', '2|5000', 503, 1);
INSERT INTO cfg_user_map_res ("resid", "name", "desc", "name_type", "cost", "output", "land_type", "land_lv") VALUES (3, '能源矿田', '消耗金属开采，产出能源', 0, '1|-500', '3|5000', 511, 1);
INSERT INTO cfg_user_map_res ("resid", "name", "desc", "name_type", "cost", "output", "land_type", "land_lv") VALUES (4, '时空裂隙', '免费采集，建造时间减少10分钟', 0, '', '31|600', 512, 1);

COMMIT;

-- G17-G24 (shop, bag, profile): items the mall, draws, bag and month card show
INSERT INTO cfg_item ("itemid", "name", "desc", "use_desc", "use_num", "type", "usage", "qua", "show_seq", "show_in_bag", "icon1", "icon2", "icon3") VALUES (10, '氪晶', '高级货币', '', 1, 1, 0, 4, 1, 0, '10', '10', '10');
INSERT INTO cfg_item ("itemid", "name", "desc", "use_desc", "use_num", "type", "usage", "qua", "show_seq", "show_in_bag", "icon1", "icon2", "icon3") VALUES (13, '行动力', '出征叛军消耗行动力', '', 1, 1, 0, 2, 2, 0, '13', '13', '13');
INSERT INTO cfg_item ("itemid", "name", "desc", "use_desc", "use_num", "type", "usage", "qua", "show_seq", "show_in_bag", "icon1", "icon2", "icon3") VALUES (10001, '1万金属', '使用后获得金属', '获得{0}金属', 10000, 1, 3, 2, 2, 1, '10001', '10001', '10001');
INSERT INTO cfg_item ("itemid", "name", "desc", "use_desc", "use_num", "type", "usage", "qua", "show_seq", "show_in_bag", "icon1", "icon2", "icon3") VALUES (10002, '1万晶体', '使用后获得晶体', '获得{0}晶体', 10000, 1, 3, 2, 21, 1, '10002', '10002', '10002');
INSERT INTO cfg_item ("itemid", "name", "desc", "use_desc", "use_num", "type", "usage", "qua", "show_seq", "show_in_bag", "icon1", "icon2", "icon3") VALUES (10003, '1万能源', '使用后获得能源', '获得{0}能源', 10000, 1, 3, 2, 22, 1, '10003', '10003', '10003');
INSERT INTO cfg_item ("itemid", "name", "desc", "use_desc", "use_num", "type", "usage", "qua", "show_seq", "show_in_bag", "icon1", "icon2", "icon3") VALUES (18001, '离线补给箱', '使用后获得金属、晶体和能源', '获得{0}金属及晶体、能源', 5000, 1, 3, 3, 23, 1, '18001', '18001', '18001');
INSERT INTO cfg_item ("itemid", "name", "desc", "use_desc", "use_num", "type", "usage", "qua", "show_seq", "show_in_bag", "icon1", "icon2", "icon3") VALUES (13001, '5分钟加速', '减少5分钟建造、招募或研究时间', '', 1, 1, 0, 1, 30, 1, '13001', '13001', '13001');
INSERT INTO cfg_item ("itemid", "name", "desc", "use_desc", "use_num", "type", "usage", "qua", "show_seq", "show_in_bag", "icon1", "icon2", "icon3") VALUES (13002, '1小时加速', '减少1小时建造、招募或研究时间', '', 1, 1, 0, 2, 31, 1, '13002', '13002', '13002');
INSERT INTO cfg_item ("itemid", "name", "desc", "use_desc", "use_num", "type", "usage", "qua", "show_seq", "show_in_bag", "icon1", "icon2", "icon3") VALUES (13003, '12小时加速', '减少12小时建造、招募或研究时间', '', 1, 1, 0, 3, 32, 1, '13003', '13003', '13003');
INSERT INTO cfg_item ("itemid", "name", "desc", "use_desc", "use_num", "type", "usage", "qua", "show_seq", "show_in_bag", "icon1", "icon2", "icon3") VALUES (14011, '初级特卖券', '可在初级星际特卖中抽取一次', '', 1, 1, 0, 2, 40, 1, '14011', '14011', '14011');
INSERT INTO cfg_item ("itemid", "name", "desc", "use_desc", "use_num", "type", "usage", "qua", "show_seq", "show_in_bag", "icon1", "icon2", "icon3") VALUES (14012, '高级特卖券', '可在高级星际特卖中抽取一次', '', 1, 1, 0, 4, 41, 1, '14012', '14012', '14012');
INSERT INTO cfg_item ("itemid", "name", "desc", "use_desc", "use_num", "type", "usage", "qua", "show_seq", "show_in_bag", "icon1", "icon2", "icon3") VALUES (40001, '亲密度礼包Lv1', '商店亲密度1级礼包', '', 1, 1, 0, 3, 70, 0, '40001', '40001', '40001');
INSERT INTO cfg_item ("itemid", "name", "desc", "use_desc", "use_num", "type", "usage", "qua", "show_seq", "show_in_bag", "icon1", "icon2", "icon3") VALUES (40002, '亲密度礼包Lv2', '商店亲密度2级礼包', '', 1, 1, 0, 4, 71, 0, '40002', '40002', '40002');
INSERT INTO cfg_item ("itemid", "name", "desc", "use_desc", "use_num", "type", "usage", "qua", "show_seq", "show_in_bag", "icon1", "icon2", "icon3") VALUES (40017, '征收机器人', '自动征收资源', '', 1, 1, 0, 4, 72, 0, '40017', '40017', '40017');
INSERT INTO cfg_item ("itemid", "name", "desc", "use_desc", "use_num", "type", "usage", "qua", "show_seq", "show_in_bag", "icon1", "icon2", "icon3") VALUES (40018, '智能机器人', '自动研究科技', '', 1, 1, 0, 4, 73, 0, '40018', '40018', '40018');
INSERT INTO cfg_item ("itemid", "name", "desc", "use_desc", "use_num", "type", "usage", "qua", "show_seq", "show_in_bag", "icon1", "icon2", "icon3") VALUES (40101, '超值礼包', '限购的超值礼包', '', 1, 1, 0, 5, 74, 0, '40101', '40101', '40101');
INSERT INTO cfg_item ("itemid", "name", "desc", "use_desc", "use_num", "type", "usage", "qua", "show_seq", "show_in_bag", "icon1", "icon2", "icon3") VALUES (16001, '每日氪晶', '月卡特权', '', 1, 1, 0, 4, 80, 0, '16001', '16001', '16001');
INSERT INTO cfg_item ("itemid", "name", "desc", "use_desc", "use_num", "type", "usage", "qua", "show_seq", "show_in_bag", "icon1", "icon2", "icon3") VALUES (16002, '建造队列', '月卡特权', '', 1, 1, 0, 4, 81, 0, '16002', '16002', '16002');
INSERT INTO cfg_item ("itemid", "name", "desc", "use_desc", "use_num", "type", "usage", "qua", "show_seq", "show_in_bag", "icon1", "icon2", "icon3") VALUES (16003, '资源增产', '月卡特权', '', 1, 1, 0, 4, 82, 0, '16003', '16003', '16003');
INSERT INTO cfg_item ("itemid", "name", "desc", "use_desc", "use_num", "type", "usage", "qua", "show_seq", "show_in_bag", "icon1", "icon2", "icon3") VALUES (14010, '指挥官经验卡', '使用后获得指挥官经验', '获得{0}指挥官经验', 1000, 1, 3, 3, 1, 1, '14010', '14010', '14010');
INSERT INTO cfg_item ("itemid", "name", "desc", "use_desc", "use_num", "type", "usage", "qua", "show_seq", "show_in_bag", "icon1", "icon2", "icon3") VALUES (13007, '饱和炮头像框', '佩戴后头像显示饱和炮头像框', '', 1, 1, 0, 5, 90, 0, '13007', '13007', '13007');
INSERT INTO cfg_item ("itemid", "name", "desc", "use_desc", "use_num", "type", "usage", "qua", "show_seq", "show_in_bag", "icon1", "icon2", "icon3") VALUES (13008, '母舰拓扑头像框', '佩戴后头像显示母舰拓扑头像框', '', 1, 1, 0, 4, 91, 0, '13008', '13008', '13008');
-- G17 VIP mall entries
INSERT INTO cfg_vip_shop ("id", "type", "place", "name", "desc", "itemid", "buy_itemid", "count", "max_gold", "reduce_buy_gold", "gold_inc", "gift_contents", "group_exchange", "condition", "shop_lv_max_buy") VALUES (1, 1, 3, '身份芯片', '可修改一次指挥官名字和头像', 14005, 0, 1, 20, 10, 2, '', 0, '', '5|5|5');
INSERT INTO cfg_vip_shop ("id", "type", "place", "name", "desc", "itemid", "buy_itemid", "count", "max_gold", "reduce_buy_gold", "gold_inc", "gift_contents", "group_exchange", "condition", "shop_lv_max_buy") VALUES (2, 2, 1, '亲密度礼包Lv1', '商店亲密度1级专属礼包', 40001, 0, 1, 300, 100, 0, '1|10000,2|10000', 0, '4|1|99', '5|5|5');
INSERT INTO cfg_vip_shop ("id", "type", "place", "name", "desc", "itemid", "buy_itemid", "count", "max_gold", "reduce_buy_gold", "gold_inc", "gift_contents", "group_exchange", "condition", "shop_lv_max_buy") VALUES (5, 2, 2, '亲密度礼包Lv2', '商店亲密度2级专属礼包', 40002, 0, 1, 600, 200, 0, '3|20000,14009|1', 0, '4|2|99', '5|5|5');
INSERT INTO cfg_vip_shop ("id", "type", "place", "name", "desc", "itemid", "buy_itemid", "count", "max_gold", "reduce_buy_gold", "gold_inc", "gift_contents", "group_exchange", "condition", "shop_lv_max_buy") VALUES (3, 1, 4, '1万金属', '使用后获得1万金属', 10001, 2, 1, 5000, 5000, 0, '', 0, '', '5|5|5');
INSERT INTO cfg_vip_shop ("id", "type", "place", "name", "desc", "itemid", "buy_itemid", "count", "max_gold", "reduce_buy_gold", "gold_inc", "gift_contents", "group_exchange", "condition", "shop_lv_max_buy") VALUES (4, 3, 5, '5分钟加速', '减少5分钟建造、招募或研究时间', 13001, 50001, 1, 0, 0, 0, '', 0, '', '5|5|5');
INSERT INTO cfg_vip_shop ("id", "type", "place", "name", "desc", "itemid", "buy_itemid", "count", "max_gold", "reduce_buy_gold", "gold_inc", "gift_contents", "group_exchange", "condition", "shop_lv_max_buy") VALUES (71, 2, 6, '征收机器人礼包', '征收机器人', 40017, 0, 1, 1000, 500, 0, '40017|1', 0, '4|3|99', '5|5|5');
INSERT INTO cfg_vip_shop ("id", "type", "place", "name", "desc", "itemid", "buy_itemid", "count", "max_gold", "reduce_buy_gold", "gold_inc", "gift_contents", "group_exchange", "condition", "shop_lv_max_buy") VALUES (73, 2, 7, '智能机器人礼包', '智能机器人', 40018, 0, 1, 2000, 1000, 0, '40018|1', 0, '4|4|99', '5|5|5');
INSERT INTO cfg_vip_shop ("id", "type", "place", "name", "desc", "itemid", "buy_itemid", "count", "max_gold", "reduce_buy_gold", "gold_inc", "gift_contents", "group_exchange", "condition", "shop_lv_max_buy") VALUES (101, 1, 0, '超值礼包', '限时超值礼包', 40101, 0, 1, 100, 60, 0, '10|300,14009|1', 0, '', '5|5|5');
-- G17/G19 payment products (price in RMB; real-money gifts are the shop id + 20000)
INSERT INTO cfg_payment ("id", "name", "desc", "qua", "price", "intimacy") VALUES (20071, '月卡', '30天内每日领取氪晶与特权', 4, 30, 30);
INSERT INTO cfg_payment ("id", "name", "desc", "qua", "price", "intimacy") VALUES (20091, '60氪晶', '获得60氪晶', 1, 6, 6);
INSERT INTO cfg_payment ("id", "name", "desc", "qua", "price", "intimacy") VALUES (20092, '300氪晶', '获得300氪晶', 2, 30, 30);
INSERT INTO cfg_payment ("id", "name", "desc", "qua", "price", "intimacy") VALUES (20093, '980氪晶', '获得980氪晶', 3, 98, 98);
INSERT INTO cfg_payment ("id", "name", "desc", "qua", "price", "intimacy") VALUES (20094, '1980氪晶', '获得1980氪晶', 3, 198, 198);
INSERT INTO cfg_payment ("id", "name", "desc", "qua", "price", "intimacy") VALUES (20095, '3280氪晶', '获得3280氪晶', 4, 328, 328);
INSERT INTO cfg_payment ("id", "name", "desc", "qua", "price", "intimacy") VALUES (20096, '6480氪晶', '获得6480氪晶', 5, 648, 648);
INSERT INTO cfg_payment ("id", "name", "desc", "qua", "price", "intimacy") VALUES (20101, '超值礼包', '限时超值礼包', 5, 6, 6);
-- G19 month-card privileges
INSERT INTO cfg_month_privilege ("id", "name", "item") VALUES (1, '每日领取100氪晶', 16001);
INSERT INTO cfg_month_privilege ("id", "name", "item") VALUES (2, '额外1条建造队列', 16002);
INSERT INTO cfg_month_privilege ("id", "name", "item") VALUES (3, '资源产量+10%', 16003);
-- G18 ship factory draw pools (ids of rules.ship_pools; 3 = the pool being unlocked)
INSERT INTO cfg_ship_display ("id", "desc1", "desc2", "desc2_color") VALUES (1, '每次抽取可获得舰船或材料，每日5次免费', '初级星际特卖', '#87E7FF');
INSERT INTO cfg_ship_display ("id", "desc1", "desc2", "desc2_color") VALUES (2, '有几率获得高级舰船', '高级星际特卖', '#FFCC00');
INSERT INTO cfg_ship_display ("id", "desc1", "desc2", "desc2_color") VALUES (3, '进度满后获得巡洋舰', '巡洋舰解锁', '#FF66FF');
-- G03 main-story missions that gate the base land blocks (_BlockUnlock.UnlockMids: Res 30, Factory 320, WareHouse 420, Port 678, GalaxyCenter 10091)
INSERT INTO cfg_mission ("tid", "gtype", "name", "mission_desc", "mission_finish", "need_count", "value", "reward", "show_group", "show_seq", "auto_click") VALUES (30, 0, '升级能源矿场', '将能源矿场升级到2级', 'building|3', 1, 2, '1|2000', 0, 3, 0);
INSERT INTO cfg_mission ("tid", "gtype", "name", "mission_desc", "mission_finish", "need_count", "value", "reward", "show_group", "show_seq", "auto_click") VALUES (320, 0, '升级科研中心', '将科研中心升级到2级', 'building|6', 1, 2, '2|2000', 0, 4, 0);
INSERT INTO cfg_mission ("tid", "gtype", "name", "mission_desc", "mission_finish", "need_count", "value", "reward", "show_group", "show_seq", "auto_click") VALUES (420, 0, '升级金属仓库', '将金属仓库升级到2级', 'building|31', 1, 2, '3|2000', 0, 5, 0);
INSERT INTO cfg_mission ("tid", "gtype", "name", "mission_desc", "mission_finish", "need_count", "value", "reward", "show_group", "show_seq", "auto_click") VALUES (678, 0, '升级军港', '将军港升级到2级', 'building|8', 1, 2, '1|3000', 0, 6, 0);
INSERT INTO cfg_mission ("tid", "gtype", "name", "mission_desc", "mission_finish", "need_count", "value", "reward", "show_group", "show_seq", "auto_click") VALUES (10091, 0, '升级指挥中心', '将指挥中心升级到3级', 'building|10', 1, 3, '2|3000', 0, 7, 0);

-- G08-G15 (production, shipyard, fleets, warships, radars)
INSERT INTO cfg_vip_shop ("id", "type", "place", "name", "desc", "itemid", "buy_itemid", "count", "max_gold", "reduce_buy_gold", "gold_inc", "gift_contents", "group_exchange", "condition", "shop_lv_max_buy") VALUES (72, 2, 8, '士兵强征礼包', '开启机器人工厂的快速征兵', 40019, 0, 1, 1500, 800, 0, '40019|1', 0, '4|3|99', '5|5|5');
INSERT INTO cfg_item ("itemid", "name", "desc", "use_desc", "use_num", "type", "usage", "qua", "show_seq", "show_in_bag", "icon1", "icon2", "icon3") VALUES (40019, '士兵强征', '开启机器人工厂的快速征兵', '', 1, 1, 0, 4, 75, 0, '40019', '40019', '40019');
INSERT INTO cfg_tech ("tid", "ttype", "tlv", "name", "desc", "icon", "tvalue", "totalstep", "needtime", "needitem", "tidneed", "blvneed2") VALUES (15001, 15001, 1, '自动补兵', '出征前自动为舰队补充士兵', 'tech_15001', 0, 1, 600.0, '1|5000', '', 1);
INSERT INTO cfg_item_price ("itemid", "gold") VALUES (13001, 5);
INSERT INTO cfg_item_price ("itemid", "gold") VALUES (13002, 50);
INSERT INTO cfg_item_price ("itemid", "gold") VALUES (13003, 500);
INSERT INTO cfg_item ("itemid", "name", "desc", "use_desc", "use_num", "type", "usage", "qua", "show_seq", "show_in_bag", "icon1", "icon2", "icon3") VALUES (301, '士兵', '士兵', '', 1, 0, 0, 1, 19, 0, '301', '301', '301');
INSERT INTO cfg_item ("itemid", "name", "desc", "use_desc", "use_num", "type", "usage", "qua", "show_seq", "show_in_bag", "icon1", "icon2", "icon3") VALUES (1002, '精良零件', '精良零件', '', 1, 1, 0, 2, 20, 1, '1002', '1002', '1002');
INSERT INTO cfg_item ("itemid", "name", "desc", "use_desc", "use_num", "type", "usage", "qua", "show_seq", "show_in_bag", "icon1", "icon2", "icon3") VALUES (1003, '稀有零件', '稀有零件', '', 1, 1, 0, 3, 21, 1, '1003', '1003', '1003');
INSERT INTO cfg_item ("itemid", "name", "desc", "use_desc", "use_num", "type", "usage", "qua", "show_seq", "show_in_bag", "icon1", "icon2", "icon3") VALUES (1004, '史诗零件', '史诗零件', '', 1, 1, 0, 4, 22, 1, '1004', '1004', '1004');
INSERT INTO cfg_item ("itemid", "name", "desc", "use_desc", "use_num", "type", "usage", "qua", "show_seq", "show_in_bag", "icon1", "icon2", "icon3") VALUES (1005, '传说零件', '传说零件', '', 1, 1, 0, 5, 23, 1, '1005', '1005', '1005');
INSERT INTO cfg_item ("itemid", "name", "desc", "use_desc", "use_num", "type", "usage", "qua", "show_seq", "show_in_bag", "icon1", "icon2", "icon3") VALUES (2001, '普通图纸', '普通图纸', '', 1, 3, 0, 1, 24, 1, '2001', '2001', '2001');
INSERT INTO cfg_item ("itemid", "name", "desc", "use_desc", "use_num", "type", "usage", "qua", "show_seq", "show_in_bag", "icon1", "icon2", "icon3") VALUES (2002, '精良图纸', '精良图纸', '', 1, 3, 0, 2, 25, 1, '2002', '2002', '2002');
INSERT INTO cfg_item ("itemid", "name", "desc", "use_desc", "use_num", "type", "usage", "qua", "show_seq", "show_in_bag", "icon1", "icon2", "icon3") VALUES (2003, '稀有图纸', '稀有图纸', '', 1, 3, 0, 3, 26, 1, '2003', '2003', '2003');
INSERT INTO cfg_item ("itemid", "name", "desc", "use_desc", "use_num", "type", "usage", "qua", "show_seq", "show_in_bag", "icon1", "icon2", "icon3") VALUES (2004, '史诗图纸', '史诗图纸', '', 1, 3, 0, 4, 27, 1, '2004', '2004', '2004');
INSERT INTO cfg_item ("itemid", "name", "desc", "use_desc", "use_num", "type", "usage", "qua", "show_seq", "show_in_bag", "icon1", "icon2", "icon3") VALUES (1101001, '歼击舰零件', '歼击舰零件', '', 1, 2, 0, 1, 28, 1, '1101001', '1101001', '1101001');
INSERT INTO cfg_item ("itemid", "name", "desc", "use_desc", "use_num", "type", "usage", "qua", "show_seq", "show_in_bag", "icon1", "icon2", "icon3") VALUES (1102001, '导弹舰零件', '导弹舰零件', '', 1, 2, 0, 2, 29, 1, '1102001', '1102001', '1102001');
INSERT INTO cfg_item ("itemid", "name", "desc", "use_desc", "use_num", "type", "usage", "qua", "show_seq", "show_in_bag", "icon1", "icon2", "icon3") VALUES (50001, '波导', '波导', '', 1, 1, 0, 2, 30, 1, '50001', '50001', '50001');
INSERT INTO cfg_item ("itemid", "name", "desc", "use_desc", "use_num", "type", "usage", "qua", "show_seq", "show_in_bag", "icon1", "icon2", "icon3") VALUES (50002, '天线', '天线', '', 1, 1, 0, 2, 31, 1, '50002', '50002', '50002');
INSERT INTO cfg_battle_ship ("ship_id", "name", "type", "display", "star_lv", "qua", "battle_weight", "ship_trait", "itemid", "first_atk_ts", "atk_interval", "desc", "turn_to_item_num", "honour_coin", "itemno", "equip_slot_type", "stat_mod", "step_item_num_set", "begin_stat_lv", "hit", "miss", "score") VALUES (101001, '歼击舰', 1, 'ship_101001', 1, 1, 1, 1, 1101001, 1.0, 1.0, '火炮战舰', 5, 0, 10, '1|1,2|6,3|8', '100|0|0|0|50|20|200', '0|10|20|40', 1, 0, 0, 100);
INSERT INTO cfg_battle_ship ("ship_id", "name", "type", "display", "star_lv", "qua", "battle_weight", "ship_trait", "itemid", "first_atk_ts", "atk_interval", "desc", "turn_to_item_num", "honour_coin", "itemno", "equip_slot_type", "stat_mod", "step_item_num_set", "begin_stat_lv", "hit", "miss", "score") VALUES (102001, '导弹舰', 2, 'ship_102001', 1, 2, 3, 2, 1102001, 1.0, 1.0, '导弹战舰', 10, 0, 20, '1|2,2|6,3|8', '0|0|150|0|40|30|300', '0|20|40|80', 1, 0, 0, 200);
INSERT INTO cfg_ship_trait ("id", "fire", "shield", "anti_aircraft", "hp_max") VALUES (1, 80, 60, 50, 70);
INSERT INTO cfg_ship_trait ("id", "fire", "shield", "anti_aircraft", "hp_max") VALUES (2, 90, 50, 60, 80);
INSERT INTO cfg_monst_yard ("ship_id", "name", "type", "display", "star_lv", "qua", "cannon", "laser", "missile", "plane", "armor", "shield", "anti_aircraft", "hp_max", "miss", "atk_interval", "first_atk_ts", "ship_lv", "image") VALUES (200001, '港口守卫', 1, 'monst_200001', 1, 1, 30, 0, 0, 0, 0, 15, 10, 100, 0, 1, 1, 1, 'guard_200001');
INSERT INTO cfg_monst_yard ("ship_id", "name", "type", "display", "star_lv", "qua", "cannon", "laser", "missile", "plane", "armor", "shield", "anti_aircraft", "hp_max", "miss", "atk_interval", "first_atk_ts", "ship_lv", "image") VALUES (200002, '港口守卫', 1, 'monst_200002', 1, 1, 60, 0, 0, 0, 0, 30, 20, 200, 0, 1, 1, 5, 'guard_200002');
INSERT INTO cfg_monst_yard ("ship_id", "name", "type", "display", "star_lv", "qua", "cannon", "laser", "missile", "plane", "armor", "shield", "anti_aircraft", "hp_max", "miss", "atk_interval", "first_atk_ts", "ship_lv", "image") VALUES (200003, '港口精英守卫', 1, 'monst_200003', 1, 2, 120, 0, 0, 0, 0, 60, 40, 400, 0, 1, 1, 10, 'guard_200003');
INSERT INTO cfg_equip ("id", "type", "model", "name", "desc", "qua", "star", "cannon", "laser", "missile", "plane", "armor", "shield", "anti_aircraft", "hp", "needitem", "icon", "icon2") VALUES (1001, 1, 1, '初级火炮', '初级火炮', 1, 1, 10, 0, 0, 0, 0, 0, 0, 10, '', 'equip_1001', 'equip_1001_t');
INSERT INTO cfg_equip ("id", "type", "model", "name", "desc", "qua", "star", "cannon", "laser", "missile", "plane", "armor", "shield", "anti_aircraft", "hp", "needitem", "icon", "icon2") VALUES (1002, 1, 2, '中级火炮', '中级火炮', 2, 1, 20, 0, 0, 0, 0, 0, 0, 20, '1|1000,1002|1', 'equip_1002', 'equip_1002_t');
INSERT INTO cfg_equip ("id", "type", "model", "name", "desc", "qua", "star", "cannon", "laser", "missile", "plane", "armor", "shield", "anti_aircraft", "hp", "needitem", "icon", "icon2") VALUES (1003, 1, 3, '高级火炮', '高级火炮', 3, 1, 35, 0, 0, 0, 0, 0, 0, 35, '1|2000,1003|1', 'equip_1003', 'equip_1003_t');
INSERT INTO cfg_radar ("id", "name", "desc", "icon", "icon2", "quailty", "slot", "upgrade_max_level", "main_attr_group", "extra_attr_group", "extra_min_num", "extra_max_num", "extra_limit_num") VALUES (1, '初级雷达', '初级雷达', 1, '1', 2, 1, 5, '1', '11,12,13', '1', '1', '1');
INSERT INTO cfg_radar ("id", "name", "desc", "icon", "icon2", "quailty", "slot", "upgrade_max_level", "main_attr_group", "extra_attr_group", "extra_min_num", "extra_max_num", "extra_limit_num") VALUES (2, '精良雷达', '精良雷达', 2, '2', 3, 2, 5, '2', '11,12,13', '2', '2', '2');
INSERT INTO cfg_radar_attribute ("id", "name", "desc", "desc_params", "condition", "icon", "place", "type", "min_quality", "tips", "main_attr_desc") VALUES (1, '火力', '火力提高{0}%', '10', '', 1, 1, 1, 1, '火力提高{0}%', '火力');
INSERT INTO cfg_radar_attribute ("id", "name", "desc", "desc_params", "condition", "icon", "place", "type", "min_quality", "tips", "main_attr_desc") VALUES (2, '护盾', '护盾提高{0}%', '10', '', 2, 1, 1, 1, '护盾提高{0}%', '护盾');
INSERT INTO cfg_radar_attribute ("id", "name", "desc", "desc_params", "condition", "icon", "place", "type", "min_quality", "tips", "main_attr_desc") VALUES (11, '命中', '命中提高{0}%', '2|3|4|5', '', 11, 2, 2, 1, '命中提高{0}%', '');
INSERT INTO cfg_radar_attribute ("id", "name", "desc", "desc_params", "condition", "icon", "place", "type", "min_quality", "tips", "main_attr_desc") VALUES (12, '闪避', '闪避提高{0}%', '2|3|4|5', '', 12, 2, 2, 1, '闪避提高{0}%', '');
INSERT INTO cfg_radar_attribute ("id", "name", "desc", "desc_params", "condition", "icon", "place", "type", "min_quality", "tips", "main_attr_desc") VALUES (13, '防空', '防空提高{0}%', '2|3|4|5', '100|2', 13, 2, 2, 1, '防空提高{0}%', '');
INSERT INTO cfg_radar_upgrade ("upgrade_lv", "need_wire", "return_wire", "extra_upgrade", "value_add_rate") VALUES (0, 0, 0, 1, 0);
INSERT INTO cfg_radar_upgrade ("upgrade_lv", "need_wire", "return_wire", "extra_upgrade", "value_add_rate") VALUES (1, 10, 5, 0, 0);
INSERT INTO cfg_radar_upgrade ("upgrade_lv", "need_wire", "return_wire", "extra_upgrade", "value_add_rate") VALUES (2, 20, 10, 0, 0);
INSERT INTO cfg_radar_upgrade ("upgrade_lv", "need_wire", "return_wire", "extra_upgrade", "value_add_rate") VALUES (3, 30, 15, 1, 1);
INSERT INTO cfg_radar_upgrade ("upgrade_lv", "need_wire", "return_wire", "extra_upgrade", "value_add_rate") VALUES (4, 40, 20, 0, 1);
INSERT INTO cfg_radar_upgrade ("upgrade_lv", "need_wire", "return_wire", "extra_upgrade", "value_add_rate") VALUES (5, 50, 25, 0, 1);
INSERT INTO cfg_work_shop ("team_type", "blv_need", "graph_qua", "produce_time", "product_need") VALUES (3, 1, 1, 300, '2|1000,1|1000');
INSERT INTO cfg_work_shop ("team_type", "blv_need", "graph_qua", "produce_time", "product_need") VALUES (4, 2, 2, 600, '2|3000,1|3000');
INSERT INTO cfg_ship_tech_clone ("id", "ship_id", "type", "pro_id", "name", "desc", "condition", "need_upstar", "laser", "aircraft", "shield", "anti_air", "hp") VALUES ('101001_1_0', 101001, 1, 0, '火控克隆', '火力提升', '100,1,1', 1, 0, 0, 10, 0, 50);
-- G01 faction-rank reward steps (the main menu's faction red dot reads three steps per rank type)
INSERT INTO cfg_state_reward ("type", "count", "reward") VALUES (1, 5, '10|20');
INSERT INTO cfg_state_reward ("type", "count", "reward") VALUES (1, 20, '10|50');
INSERT INTO cfg_state_reward ("type", "count", "reward") VALUES (1, 50, '10|100');
INSERT INTO cfg_state_reward ("type", "count", "reward") VALUES (2, 5, '10|20');
INSERT INTO cfg_state_reward ("type", "count", "reward") VALUES (2, 20, '10|50');
INSERT INTO cfg_state_reward ("type", "count", "reward") VALUES (2, 50, '10|100');
INSERT INTO cfg_state_reward ("type", "count", "reward") VALUES (3, 5, '10|20');
INSERT INTO cfg_state_reward ("type", "count", "reward") VALUES (3, 20, '10|50');
INSERT INTO cfg_state_reward ("type", "count", "reward") VALUES (3, 50, '10|100');
-- G24 features a commander level unlocks (type 2 building at pos, 3 research)
CREATE TABLE cfg_lv_feature ("id" INTEGER, "lv" INTEGER, "type" INTEGER, "pos" INTEGER, "name" TEXT, "desc" TEXT, "icon" TEXT, "commander_lv_unlock" TEXT, "command_center_lv" INTEGER, "research_lab_lv" INTEGER);
INSERT INTO cfg_lv_feature ("id", "lv", "type", "pos", "name", "desc", "icon", "commander_lv_unlock", "command_center_lv", "research_lab_lv") VALUES (1, 6, 2, 22, '二号兵营', '可建造第二座兵营，招募更多士兵', 'Icon/feature_barr', '6', 2, 0);
INSERT INTO cfg_lv_feature ("id", "lv", "type", "pos", "name", "desc", "icon", "commander_lv_unlock", "command_center_lv", "research_lab_lv") VALUES (2, 6, 3, 0, '高级科技', '研究中心可研究高级科技', 'Icon/feature_tech', '6', 0, 2);
INSERT INTO cfg_lv_feature ("id", "lv", "type", "pos", "name", "desc", "icon", "commander_lv_unlock", "command_center_lv", "research_lab_lv") VALUES (3, 7, 2, 23, '三号兵营', '可建造第三座兵营', 'Icon/feature_barr', '7', 3, 0);
-- G34 faction construction: cost and gain of the n-th build of the day by faction level (a count between rows uses the row below it)
INSERT INTO cfg_state_build ("lv", "times", "metal", "crystal", "energy", "exp", "face") VALUES (1, 1, 0, 0, 0, 100, 10);
INSERT INTO cfg_state_build ("lv", "times", "metal", "crystal", "energy", "exp", "face") VALUES (1, 2, 1000, 1000, 0, 120, 12);
INSERT INTO cfg_state_build ("lv", "times", "metal", "crystal", "energy", "exp", "face") VALUES (1, 4, 2000, 2000, 0, 150, 15);
INSERT INTO cfg_state_build ("lv", "times", "metal", "crystal", "energy", "exp", "face") VALUES (1, 7, 4000, 4000, 1000, 200, 20);
INSERT INTO cfg_state_build ("lv", "times", "metal", "crystal", "energy", "exp", "face") VALUES (1, 10, 8000, 8000, 2000, 300, 30);
INSERT INTO cfg_state_build ("lv", "times", "metal", "crystal", "energy", "exp", "face") VALUES (2, 1, 0, 0, 0, 200, 20);
INSERT INTO cfg_state_build ("lv", "times", "metal", "crystal", "energy", "exp", "face") VALUES (2, 2, 2000, 2000, 0, 240, 24);
INSERT INTO cfg_state_build ("lv", "times", "metal", "crystal", "energy", "exp", "face") VALUES (2, 4, 4000, 4000, 0, 300, 30);
INSERT INTO cfg_state_build ("lv", "times", "metal", "crystal", "energy", "exp", "face") VALUES (2, 7, 8000, 8000, 2000, 400, 40);
INSERT INTO cfg_state_build ("lv", "times", "metal", "crystal", "energy", "exp", "face") VALUES (2, 10, 16000, 16000, 4000, 600, 60);
INSERT INTO cfg_state_build ("lv", "times", "metal", "crystal", "energy", "exp", "face") VALUES (3, 1, 0, 0, 0, 300, 30);
INSERT INTO cfg_state_build ("lv", "times", "metal", "crystal", "energy", "exp", "face") VALUES (3, 2, 3000, 3000, 0, 360, 36);
INSERT INTO cfg_state_build ("lv", "times", "metal", "crystal", "energy", "exp", "face") VALUES (3, 4, 6000, 6000, 0, 450, 45);
INSERT INTO cfg_state_build ("lv", "times", "metal", "crystal", "energy", "exp", "face") VALUES (3, 7, 12000, 12000, 3000, 600, 60);
INSERT INTO cfg_state_build ("lv", "times", "metal", "crystal", "energy", "exp", "face") VALUES (3, 10, 24000, 24000, 6000, 900, 90);
INSERT INTO cfg_state_build ("lv", "times", "metal", "crystal", "energy", "exp", "face") VALUES (4, 1, 0, 0, 0, 400, 40);
INSERT INTO cfg_state_build ("lv", "times", "metal", "crystal", "energy", "exp", "face") VALUES (4, 2, 4000, 4000, 0, 480, 48);
INSERT INTO cfg_state_build ("lv", "times", "metal", "crystal", "energy", "exp", "face") VALUES (4, 4, 8000, 8000, 0, 600, 60);
INSERT INTO cfg_state_build ("lv", "times", "metal", "crystal", "energy", "exp", "face") VALUES (4, 7, 16000, 16000, 4000, 800, 80);
INSERT INTO cfg_state_build ("lv", "times", "metal", "crystal", "energy", "exp", "face") VALUES (4, 10, 32000, 32000, 8000, 1200, 120);
INSERT INTO cfg_state_build ("lv", "times", "metal", "crystal", "energy", "exp", "face") VALUES (5, 1, 0, 0, 0, 500, 50);
INSERT INTO cfg_state_build ("lv", "times", "metal", "crystal", "energy", "exp", "face") VALUES (5, 2, 5000, 5000, 0, 600, 60);
INSERT INTO cfg_state_build ("lv", "times", "metal", "crystal", "energy", "exp", "face") VALUES (5, 4, 10000, 10000, 0, 750, 75);
INSERT INTO cfg_state_build ("lv", "times", "metal", "crystal", "energy", "exp", "face") VALUES (5, 7, 20000, 20000, 5000, 1000, 100);
INSERT INTO cfg_state_build ("lv", "times", "metal", "crystal", "energy", "exp", "face") VALUES (5, 10, 40000, 40000, 10000, 1500, 150);
-- G35 faction missions (the description names what is counted: construction, pirates); click is the Go flow (27 close dialogs, 14|3 enter the universe)
INSERT INTO cfg_state_mission ("tid", "mission_desc", "need_count", "point_remind", "reward_res", "reward_other", "click") VALUES (1, '完成1次势力建设', 1, 1, '1|5000,2|5000', '', '27');
INSERT INTO cfg_state_mission ("tid", "mission_desc", "need_count", "point_remind", "reward_res", "reward_other", "click") VALUES (2, '击败3次海盗', 3, 0, '1|10000,2|8000', '10|20', '27,14|3');
INSERT INTO cfg_state_mission ("tid", "mission_desc", "need_count", "point_remind", "reward_res", "reward_other", "click") VALUES (3, '完成5次势力建设', 5, 0, '1|20000,2|20000', '13001|1', '27');
-- G40 pioneer missions of the week (mission_finish names what is counted); tid 1 is the main mission
INSERT INTO cfg_slxf ("tid", "gtype", "name", "mission_desc", "mission_finish", "need_count", "value", "reward", "show_group", "show_seq", "auto_click") VALUES (1, 1, '势力先锋', '本周完成10次势力建设', 'build', 10, 0, '10|200,13002|1', 1, 1, 0);
INSERT INTO cfg_slxf ("tid", "gtype", "name", "mission_desc", "mission_finish", "need_count", "value", "reward", "show_group", "show_seq", "auto_click") VALUES (2, 1, '势力先锋', '本周完成3次势力建设', 'build', 3, 0, '1|20000,2|20000', 1, 2, 0);
INSERT INTO cfg_slxf ("tid", "gtype", "name", "mission_desc", "mission_finish", "need_count", "value", "reward", "show_group", "show_seq", "auto_click") VALUES (3, 1, '势力先锋', '本周击败5次海盗', 'pirate', 5, 0, '10|50', 1, 3, 0);
INSERT INTO cfg_slxf ("tid", "gtype", "name", "mission_desc", "mission_finish", "need_count", "value", "reward", "show_group", "show_seq", "auto_click") VALUES (4, 1, '势力先锋', '本周进攻敌方基地2次', 'attack', 2, 0, '10|100', 1, 4, 0);
-- G41 throne hall seats in order (type 1 mine bureau seat = param, 2 defense center seat, 4 the sixth fleet); monster_lv is the world monster's level (land type 202)
INSERT INTO cfg_thronehall ("id", "type", "param", "name", "desc", "monster_name", "monster_lv", "monster_num") VALUES (1, 1, 3, '星矿局舰位3', '激活星矿局第3个舰位', '虚空掠夺者', 1, 3);
INSERT INTO cfg_thronehall ("id", "type", "param", "name", "desc", "monster_name", "monster_lv", "monster_num") VALUES (2, 2, 2, '神盾局舰位2', '激活神盾局第2个舰位', '深渊巨兽', 2, 5);
INSERT INTO cfg_thronehall ("id", "type", "param", "name", "desc", "monster_name", "monster_lv", "monster_num") VALUES (3, 1, 4, '星矿局舰位4', '激活星矿局第4个舰位', '星核吞噬者', 3, 8);
INSERT INTO cfg_thronehall ("id", "type", "param", "name", "desc", "monster_name", "monster_lv", "monster_num") VALUES (4, 4, 6, '第六舰队', '可同时出征6支舰队', '远古母舰', 4, 10);
INSERT INTO cfg_throne_commander ("lv", "exp", "need_lv", "ship_num") VALUES (0, 500, '1|3|20,2|2|20,1|4|25,4|6|30', 1);
-- G41/G42 the star meeting's levels: 2 opens the defense center, 3 the throne hall (_StarMeeting.OnShow)
INSERT INTO cfg_lv_building ("building_type", "building_level", "name", "icon", "need_metal", "need_crystal", "need_energy", "need_time", "auto_seq") VALUES (26, 2, '星际议会', 'building_26', 400, 400, 200, 60, 13);
INSERT INTO cfg_lv_building ("building_type", "building_level", "name", "icon", "need_metal", "need_crystal", "need_energy", "need_time", "auto_seq") VALUES (26, 3, '星际议会', 'building_26', 900, 900, 450, 90, 13);
-- G60 events: the event centre's activities (2007 lucky roll, 2019 task rewards, 2029 power rank, 2033 lottery + star-merchant gifts), the activity icon (9),
-- the lottery's prizes (rules.lottery) and ticket 30008, the star merchant's real-money gifts (itemid - 20000 = cfg_payment id)
INSERT INTO cfg_icon_open ("id", "icon", "area", "user_lv", "mission_id") VALUES (9, 'activity', 4, 1, 0);
INSERT INTO cfg_act ("aid", "priority", "act_title", "act_desc", "no_end") VALUES (2007, 4, '幸运转盘', '每周开放，活动期间可在基地参与幸运转盘。', 0);
INSERT INTO cfg_act ("aid", "priority", "act_title", "act_desc", "no_end") VALUES (2019, 3, '任务有奖', '完成活动任务即可领取丰厚奖励。', 0);
INSERT INTO cfg_act ("aid", "priority", "act_title", "act_desc", "no_end") VALUES (2029, 2, '战力排行', '按指挥官战力排名，结算后领取排名奖励。', 0);
INSERT INTO cfg_act ("aid", "priority", "act_title", "act_desc", "no_end") VALUES (2033, 1, '星空商人', '使用抽奖券抽取奖品，星空商人出售限量礼包。', 0);
INSERT INTO cfg_act_2019 ("tid", "aid", "name", "desc", "need_count", "reward") VALUES (1, 2019, '势力建设', '本周为势力建设1次', 1, '10|50');
INSERT INTO cfg_act_2019 ("tid", "aid", "name", "desc", "need_count", "reward") VALUES (2, 2019, '清剿海盗', '本周击败海盗3次', 3, '10|100,30008|1');
INSERT INTO cfg_act_xksr_shop ("id", "itemid", "step", "reward", "buy_itemid", "reduce_buy_gold", "max_gold", "count", "name") VALUES (1, 40102, 1, '10|300,1|50000', 10, 300, 500, 1, '星空补给包');
INSERT INTO cfg_act_xksr_shop ("id", "itemid", "step", "reward", "buy_itemid", "reduce_buy_gold", "max_gold", "count", "name") VALUES (2, 40103, 2, '10|680,30008|5', 10, 680, 1000, 2, '星空豪华包');
INSERT INTO cfg_payment ("id", "name", "desc", "qua", "price", "intimacy") VALUES (20102, '星空补给包', '星空商人限量礼包', 4, 30, 30);
INSERT INTO cfg_payment ("id", "name", "desc", "qua", "price", "intimacy") VALUES (20103, '星空豪华包', '星空商人限量礼包', 5, 68, 68);
INSERT INTO cfg_item ("itemid", "name", "desc", "use_desc", "use_num", "type", "usage", "qua", "show_seq", "show_in_bag", "icon1", "icon2", "icon3") VALUES (30008, '抽奖券', '星空商人抽奖使用', '', 1, 1, 0, 3, 30, 1, '30008', '30008', '30008');
INSERT INTO cfg_item ("itemid", "name", "desc", "use_desc", "use_num", "type", "usage", "qua", "show_seq", "show_in_bag", "icon1", "icon2", "icon3") VALUES (34, '船体材料', '改造舰船的材料', '', 1, 1, 0, 2, 34, 1, '34', '34', '34');
INSERT INTO cfg_item_price ("itemid", "gold") VALUES (30008, 50);
-- G65 help pages (id = HelpType)
INSERT INTO cfg_help ("id", "title", "desc") VALUES (3, '指挥中心', '指挥中心等级决定其他建筑的等级上限。');
INSERT INTO cfg_help ("id", "title", "desc") VALUES (4, '科研中心', '研究科技可以提升建造、生产与战斗能力。');
INSERT INTO cfg_help ("id", "title", "desc") VALUES (5, '材料工坊', '消耗图纸与资源，生产更高品质的材料。');
INSERT INTO cfg_help ("id", "title", "desc") VALUES (6, '军港', '查看闲置战舰，招募并升级军港守卫。');
INSERT INTO cfg_help ("id", "title", "desc") VALUES (7, '仓库', '仓库保护的资源不会被掠夺。');
INSERT INTO cfg_help ("id", "title", "desc") VALUES (9, '机器人工厂', '机器人工厂可以征召士兵。');
INSERT INTO cfg_help ("id", "title", "desc") VALUES (10, '叛军', '击败叛军关卡可获得资源与战舰零件。');
INSERT INTO cfg_help ("id", "title", "desc") VALUES (16, '舰队', '编组战舰组成舰队，为战舰补充士兵。');
INSERT INTO cfg_help ("id", "title", "desc") VALUES (17, '战舰', '升级战舰、更换装备可以提升战力。');
INSERT INTO cfg_help ("id", "title", "desc") VALUES (19, '势力建设', '为{0}捐献资源可提升势力等级。');
INSERT INTO cfg_help ("id", "title", "desc") VALUES (21, '荣誉排行', '按势力中的贡献排名，每周发放奖励。');
INSERT INTO cfg_help ("id", "title", "desc") VALUES (23, '任务', '完成任务可以获得奖励。');
INSERT INTO cfg_help ("id", "title", "desc") VALUES (24, '背包', '背包中的道具可以直接使用。');
INSERT INTO cfg_help ("id", "title", "desc") VALUES (25, '邮件', '邮件中有战报、侦察报告与系统奖励。');
INSERT INTO cfg_help ("id", "title", "desc") VALUES (29, '星际议会', '星际议会管理王座大厅、防御中心与星矿局。');
INSERT INTO cfg_help ("id", "title", "desc") VALUES (12, '星球', '占领星球可获得持续的资源产出。');
INSERT INTO cfg_help ("id", "title", "desc") VALUES (14, '星图', '星图展示本星系的星球分布，点击宇宙可切换星系。');
INSERT INTO cfg_help ("id", "title", "desc") VALUES (20, '官职', '{0}的官员可获得额外加成。');
INSERT INTO cfg_help ("id", "title", "desc") VALUES (26, '世界排行', '按指挥官战力排名，分为宇宙排行和星系排行。');
-- G66 novice guide: the battle-guide dialogue shown on entering the world once icon 32 opens (commander level 6)
INSERT INTO cfg_icon_open ("id", "icon", "area", "user_lv", "mission_id") VALUES (32, 'battle_guide', 4, 6, 0);
INSERT INTO cfg_dialogue ("id", "place", "icon", "title", "word", "param") VALUES (1100, 1, 1, '向导', '指挥官，欢迎来到星际战场！', '');
INSERT INTO cfg_dialogue ("id", "place", "icon", "title", "word", "param") VALUES (1101, 2, 2, '向导', '占领星球可以为势力带来资源。', '');
INSERT INTO cfg_dialogue ("id", "place", "icon", "title", "word", "param") VALUES (1102, 3, 1, '', '派出舰队前，记得补满兵力。', '');
INSERT INTO cfg_dialogue ("id", "place", "icon", "title", "word", "param") VALUES (1103, 4, 2, '向导', '祝你旗开得胜！', '');
-- G25-G29 mail templates by mail type (type 1 = system/personal tab, 2 = reports tab; params fill {0}: out title, out desc, in title, in desc); the broadcast item 14001 and its price
INSERT INTO cfg_mail ("id", "type", "in_title", "in_desc", "out_title", "out_desc") VALUES (160, 1, '资源采集', '舰队完成了采集，获得的资源已放入仓库。', '资源采集', '舰队采集完成，资源已入库');
INSERT INTO cfg_mail ("id", "type", "in_title", "in_desc", "out_title", "out_desc") VALUES (170, 1, '{0}的来信', '', '{0}的私人邮件', '指挥官{0}给你发来一封邮件');
INSERT INTO cfg_mail ("id", "type", "in_title", "in_desc", "out_title", "out_desc") VALUES (171, 2, '侦察报告', '', '侦察成功', '对{0}的侦察已完成');
INSERT INTO cfg_mail ("id", "type", "in_title", "in_desc", "out_title", "out_desc") VALUES (172, 2, '侦察失败', '对{0}的侦察失败，侦察舰被拦截。', '侦察失败', '对{0}的侦察失败');
INSERT INTO cfg_mail ("id", "type", "in_title", "in_desc", "out_title", "out_desc") VALUES (173, 2, '基地被侦察', '指挥官{0}侦察了你的基地。', '基地被侦察', '你的基地被{0}侦察了');
INSERT INTO cfg_mail ("id", "type", "in_title", "in_desc", "out_title", "out_desc") VALUES (174, 2, '拦截侦察', '你拦截了指挥官{0}的侦察。', '拦截侦察', '拦截了{0}的侦察');
INSERT INTO cfg_mail ("id", "type", "in_title", "in_desc", "out_title", "out_desc") VALUES (200, 2, '进攻胜利', '你的舰队击败了{0}。', '进攻胜利', '进攻{0}胜利');
INSERT INTO cfg_mail ("id", "type", "in_title", "in_desc", "out_title", "out_desc") VALUES (210, 2, '进攻失败', '你的舰队未能击败{0}。', '进攻失败', '进攻{0}失败');
INSERT INTO cfg_mail ("id", "type", "in_title", "in_desc", "out_title", "out_desc") VALUES (220, 2, '防守胜利', '你的基地击退了{0}的进攻。', '防守胜利', '击退了{0}的进攻');
INSERT INTO cfg_mail ("id", "type", "in_title", "in_desc", "out_title", "out_desc") VALUES (230, 2, '防守失败', '你的基地被{0}攻破。', '防守失败', '基地被{0}攻破');
INSERT INTO cfg_mail ("id", "type", "in_title", "in_desc", "out_title", "out_desc") VALUES (240, 2, '集结进攻胜利', '集结舰队击败了{0}。', '集结进攻胜利', '集结进攻{0}胜利');
INSERT INTO cfg_mail ("id", "type", "in_title", "in_desc", "out_title", "out_desc") VALUES (250, 2, '集结进攻失败', '集结舰队未能击败{0}。', '集结进攻失败', '集结进攻{0}失败');
INSERT INTO cfg_mail ("id", "type", "in_title", "in_desc", "out_title", "out_desc") VALUES (260, 2, '集结防守失败', '集结防守未能守住{0}。', '集结防守失败', '集结防守{0}失败');
INSERT INTO cfg_mail ("id", "type", "in_title", "in_desc", "out_title", "out_desc") VALUES (270, 2, '集结防守胜利', '集结防守守住了{0}。', '集结防守胜利', '集结防守{0}胜利');
INSERT INTO cfg_mail ("id", "type", "in_title", "in_desc", "out_title", "out_desc") VALUES (350, 2, '击败海盗', '你的舰队击败了海盗{0}。', '击败海盗', '击败海盗{0}');
INSERT INTO cfg_mail ("id", "type", "in_title", "in_desc", "out_title", "out_desc") VALUES (360, 2, '海盗战失败', '你的舰队未能击败海盗{0}。', '海盗战失败', '未能击败海盗{0}');
INSERT INTO cfg_item ("itemid", "name", "desc", "use_desc", "use_num", "type", "usage", "qua", "show_seq", "show_in_bag", "icon1", "icon2", "icon3") VALUES (14001, '星际广播', '发送一条全服可见的星际广播', '', 1, 1, 0, 2, 14001, 1, '14001', '14001', '14001');
INSERT INTO cfg_item_price ("itemid", "gold") VALUES (14001, 20);
INSERT INTO cfg_item_price ("itemid", "gold") VALUES (34, 1);
-- G30 missions: branch (gtype 1 free, 221 grow, 222 daily) and the world mission bar (show_group 1, tids 20010.. by 10); mission_finish names what is counted up to value,
-- except on the world bar, where it is the number the bar shows (WorldMission.SetMissionId) and the tid says what is counted (20010/20020: pirate level beaten)
INSERT INTO cfg_mission ("tid", "gtype", "name", "mission_desc", "mission_finish", "need_count", "value", "reward", "show_group", "show_seq", "auto_click") VALUES (3, 221, '指挥官成长', '指挥官达到10级', 'ulevel', 1, 10, '10|50', 0, 8, 0);
INSERT INTO cfg_mission ("tid", "gtype", "name", "mission_desc", "mission_finish", "need_count", "value", "reward", "show_group", "show_seq", "auto_click") VALUES (4, 222, '剿灭叛军', '击败第1关叛军', 'rebel', 1, 1, '1|3000,34|2', 0, 9, 0);
INSERT INTO cfg_mission ("tid", "gtype", "name", "mission_desc", "mission_finish", "need_count", "value", "reward", "show_group", "show_seq", "auto_click") VALUES (20010, 1, '追击海盗', '在宇宙中击败1级海盗', '1', 1, 1, '1|5000', 1, 20, 0);
INSERT INTO cfg_mission ("tid", "gtype", "name", "mission_desc", "mission_finish", "need_count", "value", "reward", "show_group", "show_seq", "auto_click") VALUES (20020, 1, '清剿海盗', '在宇宙中击败3级海盗', '3', 1, 3, '2|5000', 1, 21, 0);
-- G31 rebel stages: pos "x|row"; type 2 = the boss look (DataRebel.CheckBossRebel takes the last stage of each row: 1, 4 and 6); ship_reward "id|x|x|price in ship parts (34)" (one per chapter); the monsters of stage n are row n of cfg_dungeon_monst
INSERT INTO cfg_rebel_dungeon ("mid", "chapter", "type", "mname", "ship_reward", "sign", "pos") VALUES (1, 1, 2, '叛军前哨', '2002|1|1|2', '', '1|1');
INSERT INTO cfg_rebel_dungeon ("mid", "chapter", "type", "mname", "ship_reward", "sign", "pos") VALUES (2, 2, 1, '叛军巡逻队', '102001|1|1|0', '', '1|2');
INSERT INTO cfg_rebel_dungeon ("mid", "chapter", "type", "mname", "ship_reward", "sign", "pos") VALUES (3, 3, 1, '叛军旗舰', '101001|1|1|10,102001|1|1|20', '', '2|2');
INSERT INTO cfg_rebel_dungeon ("mid", "chapter", "type", "mname", "ship_reward", "sign", "pos") VALUES (4, 4, 2, '叛军补给站', '', '', '3|2');
INSERT INTO cfg_rebel_dungeon ("mid", "chapter", "type", "mname", "ship_reward", "sign", "pos") VALUES (5, 4, 1, '叛军要塞', '', '', '1|3');
INSERT INTO cfg_rebel_dungeon ("mid", "chapter", "type", "mname", "ship_reward", "sign", "pos") VALUES (6, 4, 2, '叛军母港', '', '', '2|3');
INSERT INTO cfg_dungeon_monst ("ship_id", "name", "type", "display", "star_lv", "qua", "cannon", "laser", "missile", "plane", "armor", "shield", "anti_aircraft", "hp_max", "miss", "atk_interval", "first_atk_ts") VALUES (91001, '叛军舰 1', 1, 'ship_101001', 1, 1, 20, 0, 0, 0, 0, 10, 0, 30, 0, 1, 1);
INSERT INTO cfg_dungeon_monst ("ship_id", "name", "type", "display", "star_lv", "qua", "cannon", "laser", "missile", "plane", "armor", "shield", "anti_aircraft", "hp_max", "miss", "atk_interval", "first_atk_ts") VALUES (91002, '叛军舰 2', 1, 'ship_101001', 1, 1, 20, 0, 0, 0, 0, 10, 0, 25, 0, 1, 1);
INSERT INTO cfg_dungeon_monst ("ship_id", "name", "type", "display", "star_lv", "qua", "cannon", "laser", "missile", "plane", "armor", "shield", "anti_aircraft", "hp_max", "miss", "atk_interval", "first_atk_ts") VALUES (91003, '叛军舰 3', 1, 'ship_101001', 1, 2, 60, 0, 0, 0, 0, 30, 0, 60, 0, 1, 1);
INSERT INTO cfg_dungeon_monst ("ship_id", "name", "type", "display", "star_lv", "qua", "cannon", "laser", "missile", "plane", "armor", "shield", "anti_aircraft", "hp_max", "miss", "atk_interval", "first_atk_ts") VALUES (91004, '叛军舰 4', 1, 'ship_101001', 1, 2, 80, 0, 0, 0, 0, 40, 0, 80, 0, 1, 1);
INSERT INTO cfg_dungeon_monst ("ship_id", "name", "type", "display", "star_lv", "qua", "cannon", "laser", "missile", "plane", "armor", "shield", "anti_aircraft", "hp_max", "miss", "atk_interval", "first_atk_ts") VALUES (91005, '叛军舰 5', 1, 'ship_101001', 1, 3, 100, 0, 0, 0, 0, 50, 0, 100, 0, 1, 1);
INSERT INTO cfg_dungeon_monst ("ship_id", "name", "type", "display", "star_lv", "qua", "cannon", "laser", "missile", "plane", "armor", "shield", "anti_aircraft", "hp_max", "miss", "atk_interval", "first_atk_ts") VALUES (91006, '叛军舰 6', 1, 'ship_101001', 1, 3, 150, 0, 0, 0, 0, 60, 0, 150, 0, 1, 1);
-- G58 galaxy map: names of the NPC planets of the seed world (planet_id = 1000000 + x*1000 + y)
INSERT INTO cfg_npc_castle_name ("area", "planet_id", "name") VALUES (6, 1140140, '天狼星');
INSERT INTO cfg_npc_castle_name ("area", "planet_id", "name") VALUES (6, 1165165, '织女星');
INSERT INTO cfg_npc_castle_name ("area", "planet_id", "name") VALUES (6, 1130170, '北落师门');
INSERT INTO cfg_npc_castle_name ("area", "planet_id", "name") VALUES (6, 1175130, '参宿四');
-- G47 G53 G54 world items: migration 11000-11002/12004, march speed-up 11003/11004/12002, recall 11005/11006/12001, base shield 11007 (8 h) / 11008 (24 h); crystal prices for buying the shortfall
INSERT INTO cfg_item ("itemid", "name", "desc", "use_desc", "use_num", "type", "usage", "qua", "show_seq", "show_in_bag", "icon1", "icon2", "icon3") VALUES (11000, '低级迁城令', '将基地迁移到本星区指定的空地；基地被攻击期间迁移需5枚', '', 1, 1, 0, 2, 100, 1, '11000', '11000', '11000');
INSERT INTO cfg_item_price ("itemid", "gold") VALUES (11000, 40);
INSERT INTO cfg_item ("itemid", "name", "desc", "use_desc", "use_num", "type", "usage", "qua", "show_seq", "show_in_bag", "icon1", "icon2", "icon3") VALUES (11001, '随机迁城令', '将基地随机迁移到下一星系', '', 1, 1, 0, 2, 101, 1, '11001', '11001', '11001');
INSERT INTO cfg_item_price ("itemid", "gold") VALUES (11001, 45);
INSERT INTO cfg_item ("itemid", "name", "desc", "use_desc", "use_num", "type", "usage", "qua", "show_seq", "show_in_bag", "icon1", "icon2", "icon3") VALUES (11002, '定向迁城令', '将基地迁移到任意星区指定的空地', '', 1, 1, 0, 3, 102, 1, '11002', '11002', '11002');
INSERT INTO cfg_item_price ("itemid", "gold") VALUES (11002, 150);
INSERT INTO cfg_item ("itemid", "name", "desc", "use_desc", "use_num", "type", "usage", "qua", "show_seq", "show_in_bag", "icon1", "icon2", "icon3") VALUES (11003, '行军加速', '正在行军的舰队剩余航行时间减少50%', '', 1, 1, 0, 2, 103, 1, '11003', '11003', '11003');
INSERT INTO cfg_item_price ("itemid", "gold") VALUES (11003, 10);
INSERT INTO cfg_item ("itemid", "name", "desc", "use_desc", "use_num", "type", "usage", "qua", "show_seq", "show_in_bag", "icon1", "icon2", "icon3") VALUES (11004, '高级行军加速', '正在行军的舰队剩余航行时间减少75%', '', 1, 1, 0, 3, 104, 1, '11004', '11004', '11004');
INSERT INTO cfg_item_price ("itemid", "gold") VALUES (11004, 30);
INSERT INTO cfg_item ("itemid", "name", "desc", "use_desc", "use_num", "type", "usage", "qua", "show_seq", "show_in_bag", "icon1", "icon2", "icon3") VALUES (11005, '舰队召回', '召回正在行军的舰队', '', 1, 1, 0, 2, 105, 1, '11005', '11005', '11005');
INSERT INTO cfg_item_price ("itemid", "gold") VALUES (11005, 10);
INSERT INTO cfg_item ("itemid", "name", "desc", "use_desc", "use_num", "type", "usage", "qua", "show_seq", "show_in_bag", "icon1", "icon2", "icon3") VALUES (11006, '高级舰队召回', '召回正在行军的舰队，返航时间缩短', '', 1, 1, 0, 3, 106, 1, '11006', '11006', '11006');
INSERT INTO cfg_item_price ("itemid", "gold") VALUES (11006, 30);
INSERT INTO cfg_item ("itemid", "name", "desc", "use_desc", "use_num", "type", "usage", "qua", "show_seq", "show_in_bag", "icon1", "icon2", "icon3") VALUES (11007, '8小时护盾', '激活8小时基地保护，保护期间不会被攻击和侦察', '', 1, 1, 0, 3, 107, 1, '11007', '11007', '11007');
INSERT INTO cfg_item_price ("itemid", "gold") VALUES (11007, 100);
INSERT INTO cfg_item ("itemid", "name", "desc", "use_desc", "use_num", "type", "usage", "qua", "show_seq", "show_in_bag", "icon1", "icon2", "icon3") VALUES (11008, '24小时护盾', '激活24小时基地保护，保护期间不会被攻击和侦察', '', 1, 1, 0, 4, 108, 1, '11008', '11008', '11008');
INSERT INTO cfg_item_price ("itemid", "gold") VALUES (11008, 250);
INSERT INTO cfg_item ("itemid", "name", "desc", "use_desc", "use_num", "type", "usage", "qua", "show_seq", "show_in_bag", "icon1", "icon2", "icon3") VALUES (12001, '免费召回', '免费召回一支正在行军的舰队', '', 1, 1, 0, 2, 109, 1, '12001', '12001', '12001');
INSERT INTO cfg_item_price ("itemid", "gold") VALUES (12001, 0);
INSERT INTO cfg_item ("itemid", "name", "desc", "use_desc", "use_num", "type", "usage", "qua", "show_seq", "show_in_bag", "icon1", "icon2", "icon3") VALUES (12002, '免费加速', '正在行军的舰队立即抵达', '', 1, 1, 0, 2, 110, 1, '12002', '12002', '12002');
INSERT INTO cfg_item_price ("itemid", "gold") VALUES (12002, 0);
INSERT INTO cfg_item ("itemid", "name", "desc", "use_desc", "use_num", "type", "usage", "qua", "show_seq", "show_in_bag", "icon1", "icon2", "icon3") VALUES (12004, '免费迁城令', '免费将基地迁移到本星区指定的空地', '', 1, 1, 0, 3, 111, 1, '12004', '12004', '12004');
INSERT INTO cfg_item_price ("itemid", "gold") VALUES (12004, 0);
-- G55 farm time rewards (seconds of speed-up shown in minutes)
INSERT INTO cfg_item ("itemid", "name", "desc", "use_desc", "use_num", "type", "usage", "qua", "show_seq", "show_in_bag", "icon1", "icon2", "icon3") VALUES (30, '招募加速', '减少招募时间', '', 1, 0, 0, 2, 112, 0, '30', '30', '30');
INSERT INTO cfg_item ("itemid", "name", "desc", "use_desc", "use_num", "type", "usage", "qua", "show_seq", "show_in_bag", "icon1", "icon2", "icon3") VALUES (31, '建造加速', '减少建造时间', '', 1, 0, 0, 2, 113, 0, '31', '31', '31');
INSERT INTO cfg_item ("itemid", "name", "desc", "use_desc", "use_num", "type", "usage", "qua", "show_seq", "show_in_bag", "icon1", "icon2", "icon3") VALUES (32, '研究加速', '减少研究时间', '', 1, 0, 0, 2, 114, 0, '32', '32', '32');
-- G51 pirates (and neutral centre cells): the Lv n pirate fleet is 3 ships of row n (a new commander's topped-up first ship beats Lv 1)
INSERT INTO cfg_monst ("ship_id", "name", "type", "display", "star_lv", "qua", "cannon", "laser", "missile", "plane", "armor", "shield", "anti_aircraft", "hp_max", "miss", "atk_interval", "first_atk_ts", "ship_lv") VALUES (92001, '海盗快艇', 1, 'ship_101001', 1, 1, 15, 0, 0, 0, 0, 10, 0, 30, 0, 1, 1, 1);
INSERT INTO cfg_monst ("ship_id", "name", "type", "display", "star_lv", "qua", "cannon", "laser", "missile", "plane", "armor", "shield", "anti_aircraft", "hp_max", "miss", "atk_interval", "first_atk_ts", "ship_lv") VALUES (92002, '海盗巡航舰', 1, 'ship_101001', 1, 2, 25, 0, 0, 0, 0, 15, 0, 50, 0, 1, 1, 2);
INSERT INTO cfg_monst ("ship_id", "name", "type", "display", "star_lv", "qua", "cannon", "laser", "missile", "plane", "armor", "shield", "anti_aircraft", "hp_max", "miss", "atk_interval", "first_atk_ts", "ship_lv") VALUES (92003, '海盗驱逐舰', 1, 'ship_101001', 1, 3, 40, 0, 0, 0, 0, 20, 0, 80, 0, 1, 1, 3);
INSERT INTO cfg_monst ("ship_id", "name", "type", "display", "star_lv", "qua", "cannon", "laser", "missile", "plane", "armor", "shield", "anti_aircraft", "hp_max", "miss", "atk_interval", "first_atk_ts", "ship_lv") VALUES (92004, '海盗重巡舰', 1, 'ship_101001', 1, 4, 60, 0, 0, 0, 0, 30, 0, 120, 0, 1, 1, 4);
INSERT INTO cfg_monst ("ship_id", "name", "type", "display", "star_lv", "qua", "cannon", "laser", "missile", "plane", "armor", "shield", "anti_aircraft", "hp_max", "miss", "atk_interval", "first_atk_ts", "ship_lv") VALUES (92005, '海盗战列舰', 1, 'ship_101001', 1, 4, 90, 0, 0, 0, 0, 45, 0, 180, 0, 1, 1, 5);
-- G56 world item drops arrive as this mail (push 2066 names it)
INSERT INTO cfg_mail ("id", "type", "in_title", "in_desc", "out_title", "out_desc") VALUES (151, 1, '星际掉落', '你的舰队在清剿海盗时拾获了以下物品。', '星际掉落', '清剿海盗拾获物品');
-- G48 scouting: the tech that shows the scout button on an enemy base (Tech.TECH.PLAYER_DETECT)
INSERT INTO cfg_tech ("tid", "ttype", "tlv", "name", "desc", "icon", "tvalue", "totalstep", "needtime", "needitem", "tidneed", "blvneed2") VALUES (9001, 9001, 1, '侦查敌方玩家', '可侦察敌方指挥官的基地', 'tech_9001', 1, 1, 600.0, '3|2000', '', 5);
-- fleets sent out (ShipYardInfo.MaxAtkShipSlots): 2 with tech 9001, 3 with its level 2
INSERT INTO cfg_tech ("tid", "ttype", "tlv", "name", "desc", "icon", "tvalue", "totalstep", "needtime", "needitem", "tidneed", "blvneed2") VALUES (9002, 9001, 2, '侦查敌方玩家', '出战舰队上限{0}支', 'tech_9001', 3, 1, 1200.0, '3|4000', '9001', 5);
-- G16 radar shop goods (server rules.radar_shop: the same rows, tab = the sell_info type: 1 radars tab, 2 waveguide tab); radar 3 for shop Lv 2
INSERT INTO cfg_radar ("id", "name", "desc", "icon", "icon2", "quailty", "slot", "upgrade_max_level", "main_attr_group", "extra_attr_group", "extra_min_num", "extra_max_num", "extra_limit_num") VALUES (3, '稀有雷达', '稀有雷达', 3, '3', 4, 3, 5, '1,2', '11,12,13', '2', '3', '3');
INSERT INTO cfg_radar_shop ("id", "place", "sell_item", "cost_item", "shop_level_limit") VALUES (1, 2, '300|1', '50001|20', 1);
INSERT INTO cfg_radar_shop ("id", "place", "sell_item", "cost_item", "shop_level_limit") VALUES (2, 1, '300|2', '50001|150', 1);
INSERT INTO cfg_radar_shop ("id", "place", "sell_item", "cost_item", "shop_level_limit") VALUES (3, 1, '50001|10', '10|20', 1);
INSERT INTO cfg_radar_shop ("id", "place", "sell_item", "cost_item", "shop_level_limit") VALUES (4, 3, '50002|10', '10|30', 1);
INSERT INTO cfg_radar_shop ("id", "place", "sell_item", "cost_item", "shop_level_limit") VALUES (5, 4, '300|3', '50001|60', 2);
-- G22 a base war needs commander level 30 (its stamina buys a day); item 10034 pays a base war instead of 5 stamina each
INSERT INTO cfg_lv_role ("role_lv", "role_exp", "desc", "remind", "reward", "tili_buy") VALUES (30, 90000, '', 0, '', 10);
INSERT INTO cfg_item ("itemid", "name", "desc", "use_desc", "use_num", "type", "usage", "qua", "show_seq", "show_in_bag", "icon1", "icon2", "icon3") VALUES (10034, '战令', '发起基地战时代替行动力，每枚抵5点行动力', '', 1, 1, 0, 2, 109, 1, '10034', '10034', '10034');
