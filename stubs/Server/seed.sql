-- Stand-in for the order-SMS service's database: made anew at every start of stubs/Server.
create table t_client (id integer primary key, name text, manager_name text, create_date text, status integer);
create table t_service_type (id integer primary key, name text, status integer);
create table t_express_model (id integer primary key, code text, name text, status integer);
create table t_order_sms (
    Id integer primary key autoincrement, OrderType text, WaybillNum text, TransferNum text, CustomsNum text,
    ExpressModelName text, ServiceTypeName text, ClientName text, ManagerName text,
    ReceiverName text, ReceiverAddr text, ReceiverCity text, ReceiverPostcode text, ReceiverProvince text,
    ReceiverCountry text, ReceiverPhone text, ReceiverSms text, ReceiverIdNumber text, ReceiverTaxNumber text,
    SmsContent text, PlannedTime text, ActualTime text, SendResults text, CreateUser text, CreateDate text,
    ModifyUser text, ModifyDate text, Status integer, Memo text, SmsTemplate text);

insert into t_client values
    (1, '上海远航贸易', 'zhangsan', '2026-03-02T09:30:00', 2),
    (2, '北京华通物流', 'lisi', '2026-05-18T14:00:00', 2),
    (3, '广州南方电商', 'zhangsan', '2026-07-07T10:15:00', 2),
    (4, '深圳停用客户', 'wangwu', '2026-01-20T08:00:00', 1);

insert into t_service_type values (1, '标准快递', 1), (2, '经济快递', 1), (3, '特快专递', 1);

insert into t_express_model values (1, 'EMS', '邮政EMS', 1), (2, 'SF', '顺丰速运', 1), (3, 'YTO', '圆通速递', 1);

insert into t_order_sms (OrderType, WaybillNum, TransferNum, CustomsNum, ExpressModelName, ServiceTypeName, ClientName,
    ManagerName, ReceiverName, ReceiverCity, ReceiverCountry, ReceiverPhone, SmsContent, PlannedTime, ActualTime,
    SendResults, CreateUser, CreateDate, Status, SmsTemplate) values
    ('TMS', 'WB1001', 'TR1001', 'CU1001', '顺丰速运', '标准快递', '上海远航贸易', 'zhangsan', '王芳', '上海', '中国',
     '13800000001', '您好，您的包裹已到达，请及时取件。', '2026-12-01T09:00:00', '2026-12-01T09:00:05', 'OK', 'admin',
     '2026-11-30T16:20:00', 2, 'TAKE'),
    ('WLMS', 'WB1002', 'TR1002', 'CU1002', '邮政EMS', '经济快递', '北京华通物流', 'lisi', '李强', '北京', '中国',
     '13800000002', '仓库盘点通知', '2026-12-05T10:00:00', null, null, 'lisi', '2026-12-04T11:45:00', 0, 'CUSTOM');
