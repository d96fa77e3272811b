/*
 * Computes a SHA-1 digest incrementally: callers feed bytes through Update any number of times,
 * then call Digest for the 20-byte result. Update splits input into 64-byte blocks, processes each
 * one through ProcessBlock and keeps any leftover tail in a shared buffer. Digest calls Finish,
 * which pads that tail and appends the message bit length, runs the last one or two blocks, and
 * then serializes the five state words. ProcessBlock loads the block with LoadWords, expands it
 * with ExpandWords, runs 80 rounds and adds the result into the shared state. Reset puts the state
 * back to the starting constants; Digest does not call it.
 */
namespace App.Licensing.Core {
    using System;
    
    
    /// <summary>
    /// Computes a 20 byte SHA1 hash of input data.
    /// </summary>
    internal class Sha1Hasher {
        
        private const int BlockSize = 64;

        /// <summary>
        /// Five 32-bit chaining words; ProcessBlock adds each block's result into them, and Digest
        /// serializes them.
        /// </summary>
        private uint[] state;

        /// <summary>
        /// Bytes already consumed in whole 64-byte blocks, so it is always a multiple of 64; Finish
        /// adds the buffered tail to get the full message length.
        /// </summary>
        private ulong byteCount;
        
        /// <summary>
        /// Holds a partial block between Update calls, and Finish also pads the last block here
        /// when it fits in 64 bytes.
        /// </summary>
        private byte[] buffer;
        
        /// <summary>
        /// Number of valid bytes in buffer, kept between 0 and 63, because a full buffer is
        /// processed at once.
        /// </summary>
        private int bufferLength;

        /// <summary>
        /// Scratch array of 80 message-schedule words, reused for every block so no allocation is
        /// needed per block.
        /// </summary>
        private uint[] schedule;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="Sha1Hasher"/> class.
        /// </summary>
        public Sha1Hasher()
        {
            this.state = new uint[5];
            this.buffer = new byte[64];
            this.schedule = new uint[80];
            // Runs after the arrays are allocated, because it writes into state.
            this.Reset();
        }
        
        /// <summary>
        /// Processes <paramref name="count"/> bytes of <paramref name="data"/> starting at <paramref name="offset"/>.
        /// </summary>
        public void Update(byte[] data, int offset, int count) {
            int length;
            // Tops up a partial buffer first. For example, with 10 bytes buffered and count 100,
            // 54 bytes complete the block, which is processed; offset moves forward by 54 and
            // count drops to 46.
            if ((this.bufferLength != 0)) {
                // If the new bytes still leave the buffer short of 64, they are only appended.
                // Input that exactly fills the buffer falls through and is processed.
                if ((count < (64 - this.bufferLength))) {
                    System.Buffer.BlockCopy(data, offset, this.buffer, this.bufferLength, count);
                    this.bufferLength = (this.bufferLength + count);
                    return;
                }
                length = (64 - this.bufferLength);
                System.Buffer.BlockCopy(data, offset, this.buffer, this.bufferLength, length);
                this.ProcessBlock(this.buffer, 0u);
                this.bufferLength = 0;
                offset = (offset + length);
                count = (count - length);
            }
            // Hashes whole blocks straight from the caller's array without copying; count - count
            // % 64 is the byte length of those blocks.
            length = 0;
            for (; (length 
                        < (count 
                        - (count % 64))); 
                        length = (length + 64)) {
                this.ProcessBlock(data, ((uint)((offset + length))));
            }
            // Stores the tail that does not fill a block. In the example above, all 46 remaining
            // bytes go to buffer[0..45] and bufferLength becomes 46.
            if (((count % 64) != 0)) {
                System.Buffer.BlockCopy(data, (count - (count % 64)) + offset, this.buffer, 0, (count % 64));
                this.bufferLength = (count % 64);
            }
        }
        
        /// <summary>
        /// Returns the digest.
        /// </summary>
        public byte[] Digest() {
            byte[] digest = new byte[20];
            // Finish changes state and byteCount, so a later Update or Digest continues from the
            // finished state unless Reset is called first.
            this.Finish(this.buffer, 0, this.bufferLength);
            for (int word = 0; (word < 5); word = (word + 1)) {
                for (int index = 0; (index < 4); index = (index + 1)) {
                    // Writes each word most significant byte first; state[0] = 0x67452301 gives
                    // the bytes 67 45 23 01.
                    digest[((word * 4) + index)] = ((byte)((this.state[word] >> (8 * (3 - index)))));
                }
            }
            return digest;
        }

        /* Initializes the hash state. */
        public void Reset() {
            this.byteCount = 0;
            this.bufferLength = 0;
            this.state[0] = unchecked((uint)(0x67452301));
            this.state[1] = unchecked((uint)(0xEFCDAB89));
            this.state[2] = unchecked((uint)(0x98BADCFE));
            this.state[3] = unchecked((uint)(0x10325476));
            this.state[4] = unchecked((uint)(0xC3D2E1F0));
        }

        /* Process a 512 bit (64 byte) block of data. */
        private void ProcessBlock(byte[] data, uint offset) {
            // Counted before the rounds so that every block is included, among them the padding
            // blocks from Finish, which have already read the total.
            this.byteCount = (this.byteCount + 64);
            uint workA;
            uint workB;
            uint workC;
            uint workD;
            uint workE;
            // Local aliases of the shared arrays; the rounds read words, and the final additions
            // write through hash into state.
            uint[] hash = this.state;
            uint[] words = this.schedule;
            Sha1Hasher.LoadWords(words, data, offset);
            Sha1Hasher.ExpandWords(words);
            workA = hash[0];
            workB = hash[1];
            workC = hash[2];
            workD = hash[3];
            workE = hash[4];
            // Each loop iteration runs five rounds. Instead of shifting the five working
            // variables, it rotates which variable receives the new value and which one is rotated
            // left by 30, so after five rounds the roles are back where they started.
            int round = 0;

            for (; (round < 20); round = (round + 5)) {
                // Rounds 0 to 19 use the choose function: bits of workB pick between workC and
                // workD.
                workE = ((workE + (((workA << 5) | (workA >> 27)) + (((workC ^ workD) & workB) ^ workD))) + (1518500249u + words[round]));
                workB = ((workB << 30) | (workB >> 2));
                workD = ((workD + (((workE << 5) | (workE >> 27)) + (((workB ^ workC) & workA) ^ workC))) + (1518500249u + words[(round + 1)]));
                workA = ((workA << 30) | (workA >> 2));
                workC = ((workC + (((workD << 5) | (workD >> 27)) + (((workA ^ workB) & workE) ^ workB))) + (1518500249u + words[(round + 2)]));
                workE = ((workE << 30) | (workE >> 2));
                workB = ((workB + (((workC << 5) | (workC >> 27)) + (((workE ^ workA) & workD) ^ workA))) + (1518500249u + words[(round + 3)]));
                workD = ((workD << 30) | (workD >> 2));
                workA = ((workA + (((workB << 5) | (workB >> 27)) + (((workD ^ workE) & workC) ^ workE))) + (1518500249u + words[(round + 4)]));
                workC = ((workC << 30) | (workC >> 2));
            }
            // Rounds 20 to 39 use the three-way XOR with their own stage constant.
            for (; (round < 40); round = (round + 5)) {
                workE = ((workE + (((workA << 5) | (workA >> 27)) + ((workB ^ workC) ^ workD))) + (1859775393u + words[round]));
                workB = ((workB << 30) | (workB >> 2));
                workD = ((workD + (((workE << 5) | (workE >> 27)) + ((workA ^ workB) ^ workC))) + (1859775393u + words[(round + 1)]));
                workA = ((workA << 30) | (workA >> 2));
                workC = ((workC + (((workD << 5) | (workD >> 27)) + ((workE ^ workA) ^ workB))) + (1859775393u + words[(round + 2)]));
                workE = ((workE << 30) | (workE >> 2));
                workB = ((workB + (((workC << 5) | (workC >> 27)) + ((workD ^ workE) ^ workA))) + (1859775393u + words[(round + 3)]));
                workD = ((workD << 30) | (workD >> 2));
                workA = ((workA + (((workB << 5) | (workB >> 27)) + ((workC ^ workD) ^ workE))) + (1859775393u + words[(round + 4)]));
                workC = ((workC << 30) | (workC >> 2));
            }
            // Rounds 40 to 59 use the majority function: each result bit is set where at least two
            // of the three inputs have it set.
            for (; (round < 60); round = (round + 5)) {
                workE = ((workE + (((workA << 5) | (workA >> 27)) + (((workB & workC) | (workB & workD)) | (workC & workD)))) + (2400959708u + words[round]));
                workB = ((workB << 30) | (workB >> 2));
                workD = ((workD + (((workE << 5) | (workE >> 27)) + (((workA & workB) | (workA & workC)) | (workB & workC)))) + (2400959708u + words[(round + 1)]));
                workA = ((workA << 30) | (workA >> 2));
                workC = ((workC + (((workD << 5) | (workD >> 27)) + (((workE & workA) | (workE & workB)) | (workA & workB)))) + (2400959708u + words[(round + 2)]));
                workE = ((workE << 30) | (workE >> 2));
                workB = ((workB + (((workC << 5) | (workC >> 27)) + (((workD & workE) | (workD & workA)) | (workE & workA)))) + (2400959708u + words[(round + 3)]));
                workD = ((workD << 30) | (workD >> 2));
                workA = ((workA + (((workB << 5) | (workB >> 27)) + (((workC & workD) | (workC & workE)) | (workD & workE)))) + (2400959708u + words[(round + 4)]));
                workC = ((workC << 30) | (workC >> 2));
            }
            // Rounds 60 to 79 go back to the XOR function, with a fourth stage constant.
            for (; (round < 80); round = (round + 5)) {
                workE = ((workE + (((workA << 5) | (workA >> 27)) + ((workB ^ workC) ^ workD))) + (3395469782u + words[round]));
                workB = ((workB << 30) | (workB >> 2));
                workD = ((workD + (((workE << 5) | (workE >> 27)) + ((workA ^ workB) ^ workC))) + (3395469782u + words[(round + 1)]));
                workA = ((workA << 30) | (workA >> 2));
                workC = ((workC + (((workD << 5) | (workD >> 27)) + ((workE ^ workA) ^ workB))) + (3395469782u + words[(round + 2)]));
                workE = ((workE << 30) | (workE >> 2));
                workB = ((workB + (((workC << 5) | (workC >> 27)) + ((workD ^ workE) ^ workA))) + (3395469782u + words[(round + 3)]));
                workD = ((workD << 30) | (workD >> 2));
                workA = ((workA + (((workB << 5) | (workB >> 27)) + ((workC ^ workD) ^ workE))) + (3395469782u + words[(round + 4)]));
                workC = ((workC << 30) | (workC >> 2));
            }
            // Adds the working values into the chaining state modulo 2^32, so the next block
            // starts from this result.
            hash[0] = (hash[0] + workA);
            hash[1] = (hash[1] + workB);
            hash[2] = (hash[2] + workC);
            hash[3] = (hash[3] + workD);
            hash[4] = (hash[4] + workE);
        }

        /* Converts data in a 64 byte array to uint[16]. */
        private static void LoadWords(uint[] words, byte[] data, uint offset) {
            // Reads 64 bytes from offset as 16 big-endian words; the caller must ensure data has
            // at least offset + 64 bytes.
            int start = ((int)(offset));
            words[0] = ((uint)data[start] << 24) | ((uint)data[start + 1] << 16) | ((uint)data[start + 2] << 8) | data[start + 3];
            words[1] = ((uint)data[start + 4] << 24) | ((uint)data[start + 5] << 16) | ((uint)data[start + 6] << 8) | data[start + 7];
            words[2] = ((uint)data[start + 8] << 24) | ((uint)data[start + 9] << 16) | ((uint)data[start + 10] << 8) | data[start + 11];
            words[3] = ((uint)data[start + 12] << 24) | ((uint)data[start + 13] << 16) | ((uint)data[start + 14] << 8) | data[start + 15];
            words[4] = ((uint)data[start + 16] << 24) | ((uint)data[start + 17] << 16) | ((uint)data[start + 18] << 8) | data[start + 19];
            words[5] = ((uint)data[start + 20] << 24) | ((uint)data[start + 21] << 16) | ((uint)data[start + 22] << 8) | data[start + 23];
            words[6] = ((uint)data[start + 24] << 24) | ((uint)data[start + 25] << 16) | ((uint)data[start + 26] << 8) | data[start + 27];
            words[7] = ((uint)data[start + 28] << 24) | ((uint)data[start + 29] << 16) | ((uint)data[start + 30] << 8) | data[start + 31];
            words[8] = ((uint)data[start + 32] << 24) | ((uint)data[start + 33] << 16) | ((uint)data[start + 34] << 8) | data[start + 35];
            words[9] = ((uint)data[start + 36] << 24) | ((uint)data[start + 37] << 16) | ((uint)data[start + 38] << 8) | data[start + 39];
            words[10] = ((uint)data[start + 40] << 24) | ((uint)data[start + 41] << 16) | ((uint)data[start + 42] << 8) | data[start + 43];
            words[11] = ((uint)data[start + 44] << 24) | ((uint)data[start + 45] << 16) | ((uint)data[start + 46] << 8) | data[start + 47];
            words[12] = ((uint)data[start + 48] << 24) | ((uint)data[start + 49] << 16) | ((uint)data[start + 50] << 8) | data[start + 51];
            words[13] = ((uint)data[start + 52] << 24) | ((uint)data[start + 53] << 16) | ((uint)data[start + 54] << 8) | data[start + 55];
            words[14] = ((uint)data[start + 56] << 24) | ((uint)data[start + 57] << 16) | ((uint)data[start + 58] << 8) | data[start + 59];
            words[15] = ((uint)data[start + 60] << 24) | ((uint)data[start + 61] << 16) | ((uint)data[start + 62] << 8) | data[start + 63];
        }

        /* Expands 16 elements to 80 elements by xor, rotate by 1 and then assigning the result. */
        private static void ExpandWords(uint[] words) {
            {
                uint temp;
                int index = 16;
                // Fills words 16 to 79 eight at a time, which takes eight iterations. Each word is
                // rotl1(w[t-3] ^ w[t-8] ^ w[t-14] ^ w[t-16]).
                for (; (index < 80); index = (index + 8)) {
                    temp = (((words[(index - 3)] ^ words[(index - 8)]) ^ words[(index - 14)]) ^ words[(index - 16)]);
                    words[index] = ((temp << 1) | (temp >> 31));
                    temp = (((words[(index - 2)] ^ words[(index - 7)]) ^ words[(index - 13)]) ^ words[(index - 15)]);
                    words[(index + 1)] = ((temp << 1) | (temp >> 31));
                    temp = (((words[(index - 1)] ^ words[(index - 6)]) ^ words[(index - 12)]) ^ words[(index - 14)]);
                    words[(index + 2)] = ((temp << 1) | (temp >> 31));
                    // Here t-3 is index itself, so this uses a word written earlier in the same
                    // iteration. The order of these steps must therefore be kept.
                    temp = (((words[index] ^ words[(index - 5)]) ^ words[(index - 11)]) ^ words[(index - 13)]);
                    words[(index + 3)] = ((temp << 1) | (temp >> 31));
                    temp = (((words[(index + 1)] ^ words[(index - 4)]) ^ words[(index - 10)]) ^ words[(index - 12)]);
                    words[(index + 4)] = ((temp << 1) | (temp >> 31));
                    temp = (((words[(index + 2)] ^ words[(index - 3)]) ^ words[(index - 9)]) ^ words[(index - 11)]);
                    words[(index + 5)] = ((temp << 1) | (temp >> 31));
                    temp = (((words[(index + 3)] ^ words[(index - 2)]) ^ words[(index - 8)]) ^ words[(index - 10)]);
                    words[(index + 6)] = ((temp << 1) | (temp >> 31));
                    temp = (((words[(index + 4)] ^ words[(index - 1)]) ^ words[(index - 7)]) ^ words[(index - 9)]);
                    words[(index + 7)] = ((temp << 1) | (temp >> 31));
                }
            }
        }
        
        private void Finish(byte[] data, int offset, int count) {
            // Total message length in bytes; because byteCount is a multiple of 64, total % 64
            // equals count.
            ulong total = (this.byteCount + ((ulong)(((uint)(count)))));
            // Padding covers the 0x80 byte plus zeros, so that the 8-byte length ends the block.
            // With count 55 it is 1; with count 56 it is 0, which becomes 64 and so needs a second
            // block.
            int padding = (56 - ((int)((total % 64))));
            if ((padding < 1)) {
                padding = (padding + 64);
            }
            // Always 64 or 128: count + padding is 56 or 120, and the length adds 8.
            int blockLength = ((count + padding) + 8);
            // In the single-block case the padding is written into this.buffer. Since data is that
            // same buffer at offset 0, the copy loop below writes each byte onto itself.
            byte[] block = ((byte[])((blockLength == 64 ? this.buffer : new byte[blockLength])));
            ulong bitCount;
            for (int source = 0; (source < count); source++) {
                block[source] = data[(source + offset)];
            }
            // The 0x80 marker byte goes right after the message bytes, and zeros follow until the
            // length field.
            block[count] = 128;
            for (int pad = (count + 1); (pad < (count + padding)); pad++) {
                block[pad] = 0;
            }
            // Length in bits, as SHA-1 requires; the shift drops the top three bits for messages
            // of 2^61 bytes or more.
            bitCount = (total << 3);
            this.WriteBigEndianLength(bitCount, block, (count + padding));
            this.ProcessBlock(block, 0u);
            // When the length field did not fit, the second 64-byte half of the block is processed
            // as well.
            if ((blockLength == 128)) {
                this.ProcessBlock(block, 64u);
            }
        }
        
        internal void WriteBigEndianLength(ulong value, byte[] target, int index) {
            // Writes the 64-bit value as 8 big-endian bytes at target[index] to target[index + 7];
            // the caller must leave room for all eight.
            target[index++] = unchecked(((byte)((value >> 56))));
            target[index++] = unchecked(((byte)((value >> 48))));
            target[index++] = unchecked(((byte)((value >> 40))));
            target[index++] = unchecked(((byte)((value >> 32))));
            target[index++] = unchecked(((byte)((value >> 24))));
            target[index++] = unchecked(((byte)((value >> 16))));
            target[index++] = unchecked(((byte)((value >> 8))));
            target[index] = unchecked(((byte)(((value & 0xff)))));
        }
    }
}
