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
INSERT INTO cfg_lv_yard ("lv", "monst_max", "monst_lv_max", "monst_qua_max", "lvup_cost", "repair_cost") VALUES (1, 1, 5, 1, 10, '1|500');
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
INSERT INTO cfg_item ("itemid", "name", "desc", "use_desc", "use_num", "type", "usage", "qua", "show_seq", "show_in_bag", "icon1", "icon2", "icon3") VALUES (14005, '加速道具', '加速道具', '', 1, 0, 0, 2, 5, 1, '14005', '14005', '14005');
INSERT INTO cfg_item ("itemid", "name", "desc", "use_desc", "use_num", "type", "usage", "qua", "show_seq", "show_in_bag", "icon1", "icon2", "icon3") VALUES (14007, '初级舰船经验书', '初级舰船经验书', '', 1, 0, 0, 2, 6, 1, '14007', '14007', '14007');
INSERT INTO cfg_item ("itemid", "name", "desc", "use_desc", "use_num", "type", "usage", "qua", "show_seq", "show_in_bag", "icon1", "icon2", "icon3") VALUES (14008, '中级舰船经验书', '中级舰船经验书', '', 1, 0, 0, 3, 7, 1, '14008', '14008', '14008');
INSERT INTO cfg_item ("itemid", "name", "desc", "use_desc", "use_num", "type", "usage", "qua", "show_seq", "show_in_bag", "icon1", "icon2", "icon3") VALUES (14009, '高级舰船经验书', '高级舰船经验书', '', 1, 0, 0, 4, 8, 1, '14009', '14009', '14009');
INSERT INTO cfg_item ("itemid", "name", "desc", "use_desc", "use_num", "type", "usage", "qua", "show_seq", "show_in_bag", "icon1", "icon2", "icon3") VALUES (15001, '建造队列(7天)', '建造队列(7天)', '', 1, 0, 0, 3, 9, 1, '15001', '15001', '15001');
INSERT INTO cfg_item ("itemid", "name", "desc", "use_desc", "use_num", "type", "usage", "qua", "show_seq", "show_in_bag", "icon1", "icon2", "icon3") VALUES (15002, '建造队列(30天)', '建造队列(30天)', '', 1, 0, 0, 4, 10, 1, '15002', '15002', '15002');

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
INSERT INTO cfg_talent ("id", "type", "level", "qua", "buff", "building_level", "need_gold", "time") VALUES (3, 2, 1, 1, 1500, 1, 100, 3600);
INSERT INTO cfg_talent ("id", "type", "level", "qua", "buff", "building_level", "need_gold", "time") VALUES (4, 2, 2, 2, 3000, 2, 200, 3600);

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
INSERT INTO cfg_lv_building ("building_type", "building_level", "name", "icon", "need_metal", "need_crystal", "need_energy", "need_time", "auto_seq") VALUES (10, 3, '指挥中心', 'building_10', 900, 900, 450, 90, 8);
INSERT INTO cfg_lv_building ("building_type", "building_level", "name", "icon", "need_metal", "need_crystal", "need_energy", "need_time", "auto_seq") VALUES (10, 4, '指挥中心', 'building_10', 1600, 1600, 800, 120, 8);
INSERT INTO cfg_lv_building ("building_type", "building_level", "name", "icon", "need_metal", "need_crystal", "need_energy", "need_time", "auto_seq") VALUES (10, 5, '指挥中心', 'building_10', 2500, 2500, 1250, 150, 8);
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
INSERT INTO cfg_building_unlock ("building_pos", "building_type", "user_lv", "main_lv", "mission_id", "dungeon_id", "unlock_type", "unlock_item") VALUES (1, 1, 0, 0, 0, 0, 0, '');
INSERT INTO cfg_building_unlock ("building_pos", "building_type", "user_lv", "main_lv", "mission_id", "dungeon_id", "unlock_type", "unlock_item") VALUES (2, 2, 0, 0, 0, 0, 0, '');
INSERT INTO cfg_building_unlock ("building_pos", "building_type", "user_lv", "main_lv", "mission_id", "dungeon_id", "unlock_type", "unlock_item") VALUES (3, 3, 0, 0, 0, 0, 0, '');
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
INSERT INTO cfg_lv_barr ("barr_lv", "barr_max", "barr_speed", "barr_time", "free_queue") VALUES (1, 100, 1, 3600, 1);
INSERT INTO cfg_lv_barr ("barr_lv", "barr_max", "barr_speed", "barr_time", "free_queue") VALUES (2, 200, 2, 3600, 1);
INSERT INTO cfg_lv_barr ("barr_lv", "barr_max", "barr_speed", "barr_time", "free_queue") VALUES (3, 300, 3, 3600, 1);
INSERT INTO cfg_lv_barr ("barr_lv", "barr_max", "barr_speed", "barr_time", "free_queue") VALUES (4, 400, 4, 3600, 1);
INSERT INTO cfg_lv_barr ("barr_lv", "barr_max", "barr_speed", "barr_time", "free_queue") VALUES (5, 500, 5, 3600, 1);

CREATE TABLE cfg_lv_gold_barr ("g_lv" INTEGER, "g_add_max" INTEGER, "need_gold" INTEGER);
INSERT INTO cfg_lv_gold_barr ("g_lv", "g_add_max", "need_gold") VALUES (0, 0, 0);
INSERT INTO cfg_lv_gold_barr ("g_lv", "g_add_max", "need_gold") VALUES (1, 100, 50);
INSERT INTO cfg_lv_gold_barr ("g_lv", "g_add_max", "need_gold") VALUES (2, 200, 100);

CREATE TABLE cfg_lv_barr_upgrade ("lv" INTEGER, "ulv" INTEGER, "tip_ulv" INTEGER, "need_item" TEXT, "total_ts" INTEGER);
INSERT INTO cfg_lv_barr_upgrade ("lv", "ulv", "tip_ulv", "need_item", "total_ts") VALUES (1, 5, 3, '', 7200);
INSERT INTO cfg_lv_barr_upgrade ("lv", "ulv", "tip_ulv", "need_item", "total_ts") VALUES (2, 10, 8, '', 10800);
INSERT INTO cfg_lv_barr_upgrade ("lv", "ulv", "tip_ulv", "need_item", "total_ts") VALUES (3, 15, 13, '', 14400);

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
INSERT INTO cfg_mission ("tid", "gtype", "name", "mission_desc", "mission_finish", "need_count", "value", "reward", "show_group", "show_seq", "auto_click") VALUES (1, 0, '升级指挥中心', '将指挥中心升级到2级', '', 1, 2, '1|1000', 1, 1, 0);
INSERT INTO cfg_mission ("tid", "gtype", "name", "mission_desc", "mission_finish", "need_count", "value", "reward", "show_group", "show_seq", "auto_click") VALUES (2, 0, '升级金属矿场', '将金属矿场升级到2级', '', 1, 2, '2|1000', 1, 2, 0);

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
INSERT INTO cfg_throne_commander ("lv", "exp", "need_lv", "ship_num") VALUES (1, 1000, '0|0|29', 1);
INSERT INTO cfg_throne_commander ("lv", "exp", "need_lv", "ship_num") VALUES (2, 2000, '0|0|28', 2);
INSERT INTO cfg_throne_commander ("lv", "exp", "need_lv", "ship_num") VALUES (3, 3000, '0|0|27', 3);
INSERT INTO cfg_throne_commander ("lv", "exp", "need_lv", "ship_num") VALUES (4, 4000, '0|0|26', 4);
INSERT INTO cfg_throne_commander ("lv", "exp", "need_lv", "ship_num") VALUES (5, 5000, '0|0|25', 5);

CREATE TABLE cfg_thronehall ("id" INTEGER, "type" INTEGER, "param" INTEGER, "name" TEXT, "desc" TEXT, "monster_name" TEXT, "monster_lv" INTEGER, "monster_num" INTEGER);

CREATE TABLE cfg_lang_translate ("id" INTEGER, "lang_code" TEXT, "name" TEXT, "auto_trans" INTEGER);
INSERT INTO cfg_lang_translate ("id", "lang_code", "name", "auto_trans") VALUES (1, 'zh', '简体中文', 1);
INSERT INTO cfg_lang_translate ("id", "lang_code", "name", "auto_trans") VALUES (2, 'en', 'English', 1);

CREATE TABLE cfg_user_map_res ("resid" INTEGER, "name" TEXT, "desc" TEXT, "name_type" INTEGER, "cost" TEXT, "output" TEXT, "land_type" INTEGER, "land_lv" INTEGER);

CREATE TABLE cfg_world_mission_detail ("tid" INTEGER, "name" TEXT, "desc" TEXT);

CREATE TABLE cfg_help ("id" INTEGER, "title" TEXT, "desc" TEXT);
INSERT INTO cfg_help ("id", "title", "desc") VALUES (1, '基地', '升级建筑可以提高资源产量。');
INSERT INTO cfg_help ("id", "title", "desc") VALUES (2, '舰队', '建造飞船组成舰队出征。');

COMMIT;
