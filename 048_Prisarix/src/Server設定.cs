/*
 * Holds the database name PrisarixDB as a shared static value.
 */
namespace Prisarix {
    public  static class Server設定 {
        public static string データベース名 = "PrisarixDB";
    }
}
