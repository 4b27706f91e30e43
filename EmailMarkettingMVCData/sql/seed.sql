-- Seed: the permission catalogue, one administrator (admin / admin@123, group ADMIN) and one
-- customer (campaigns need one and no screen creates customers).
INSERT INTO dbo."HT_VuViec" ("maVuViec", "tenVuViec") VALUES
    ('001', 'Xem'), ('002', 'Thêm'), ('003', 'Sửa'), ('004', 'Xóa'),
    ('005', 'Xem chi tiết'), ('006', 'In'), ('007', 'Truy cập'), ('008', 'Đổi mật khẩu');

INSERT INTO dbo."HT_CongViec" ("maCongViec", "tenCongViec", "tenController", "tenAction", "onMenu", "doUuTien") VALUES
    ('GoiEmail', 'Gói email', 'GoiEmail', 'Index', 1, 1),
    ('ChienDichMail', 'Chiến dịch email', 'ChienDichMail', 'Index', 1, 2),
    ('TaiKhoanMail', 'Tài khoản mail', 'TaiKhoanMail', 'Index', 1, 3),
    ('NhomEmail', 'Nhóm email', 'NhomEmail', 'Index', 1, 4),
    ('BCCD', 'Báo cáo chiến dịch', 'BaoCao', 'Index', 1, 5),
    ('DSCONGVIEC', 'Danh sách công việc', 'CongViec', 'Index', 1, 6),
    ('NHOMNSD', 'Nhóm người sử dụng', 'GroupUsers', 'Index', 1, 7),
    ('USER', 'Người sử dụng', 'Users', 'Index', 1, 8),
    ('CapQuyenTruyCap', 'Cấp quyền truy cập', 'PhanQuyen', 'Index', 0, 9);

-- The tasks each job's controller checks.
INSERT INTO dbo."HT_VuViecCuaCongViec" ("maCongViec", "maVuViec")
SELECT j, v FROM (VALUES
    ('GoiEmail', '001'), ('GoiEmail', '002'), ('GoiEmail', '003'), ('GoiEmail', '004'),
    ('ChienDichMail', '001'), ('ChienDichMail', '002'), ('ChienDichMail', '003'), ('ChienDichMail', '004'), ('ChienDichMail', '005'),
    ('TaiKhoanMail', '001'), ('TaiKhoanMail', '002'), ('TaiKhoanMail', '003'), ('TaiKhoanMail', '004'),
    ('NhomEmail', '001'), ('NhomEmail', '002'), ('NhomEmail', '003'), ('NhomEmail', '004'), ('NhomEmail', '005'),
    ('BCCD', '001'),
    ('DSCONGVIEC', '001'), ('DSCONGVIEC', '002'), ('DSCONGVIEC', '004'), ('DSCONGVIEC', '005'),
    ('NHOMNSD', '001'), ('NHOMNSD', '002'), ('NHOMNSD', '003'), ('NHOMNSD', '004'),
    ('USER', '001'), ('USER', '002'), ('USER', '003'), ('USER', '004'), ('USER', '005'), ('USER', '008'),
    ('CapQuyenTruyCap', '001'), ('CapQuyenTruyCap', '003'), ('CapQuyenTruyCap', '004')
) AS r(j, v);

INSERT INTO dbo."HT_NhomUser" ("maNhomUser", "tenNhomUser") VALUES ('ADMIN', 'Quản trị hệ thống');

INSERT INTO dbo."HT_CongViecVaVuViec" ("maCongViec", "maVuViec", "maNhomUser")
SELECT "maCongViec", "maVuViec", 'ADMIN' FROM dbo."HT_VuViecCuaCongViec";

-- password = CryptorEngine.Encrypt("admin@123", true) with SecurityKey "EmailMarketting@Key"
INSERT INTO dbo."HT_User" ("userName", "password", "status", "hoTen") VALUES
    ('admin', 'v6mKQHxyxvaOJh4b65zCjA==', 1, 'Quản trị hệ thống');

INSERT INTO dbo."HT_UserThuocNhom" ("maNhomUser", "userId")
SELECT 'ADMIN', "userId" FROM dbo."HT_User" WHERE "userName" = 'admin';

INSERT INTO dbo."E_KhachHang" ("id", "tenKhachHang", "diaChi", "ngayCapNhat") VALUES
    ('KH001', 'Khách hàng mẫu', 'Hà Nội', LOCALTIMESTAMP);
