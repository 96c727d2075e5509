/*
 * Produces random sign-in codes by drawing one cryptographic random byte per character and mapping
 * each byte into a 32-character alphabet; the length follows the built-in default code.
 */
using System.Security.Cryptography;
using System.Text;

namespace SignIn.Framework
{
    /// <summary>
    /// 新参会者的签到码生成器：7位，数字与大写字母（不含易混淆的 0/O、1/I）
    /// </summary>
    public class SignInCodeGenerator
    {
        public static readonly SignInCodeGenerator Default = new SignInCodeGenerator();

        private const string Chars = "23456789ABCDEFGHJKLMNPQRSTUVWXYZ";

        private readonly RandomNumberGenerator _random = RandomNumberGenerator.Create();

        /// <summary>
        /// 签到码长度（与默认签到码 Builtin.DefaultValueConstants.DefaultSignInCode 等长）
        /// </summary>
        public int CodeLength { get { return Builtin.DefaultValueConstants.DefaultSignInCode.Length; } }

        public string GenerateNew()
        {
            var bytes = new byte[CodeLength];
            // Default is shared across callers, so calls on the single generator instance are
            // serialized.
            lock (_random)
            {
                _random.GetBytes(bytes);
            }
            var sb = new StringBuilder(bytes.Length);
            foreach (var b in bytes)
            {
                // 256 is a multiple of 32, so every character is equally likely.
                sb.Append(Chars[b % Chars.Length]);
            }
            return sb.ToString();
        }
    }
}
