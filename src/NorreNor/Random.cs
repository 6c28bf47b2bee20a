/*
 * Produces repeatable pseudo-random numbers from a state of 16 words. SetSeed fills the state with
 * seed, seed+1, up to seed+15 and rewinds the index and the call count, so two instances given the
 * same seed return the same sequence. Each NextRand draws one value from WELLRNG512 and increments
 * sync_count_.
 */
namespace NorreNor
{
    public class Random
    {
        uint index_;
        ulong seed_;
        ulong[] state_ = new ulong[16];
        public int sync_count_;
        
        public Random()
        {
            index_ = 0;
            sync_count_ = 0;
            for (uint i = 0; i < 16; ++i)
                state_[i] = i;
        }
        public void SetSeed(ulong seed)
        {
            seed_ = seed;
            index_ = 0;
            sync_count_ = 0;
            for (uint i = 0; i < 16; ++i)
                state_[i] = seed_ + i;
        }

        #region Y1/24,1/26 싱크테스트를 위한 함수들
        public ulong NextRand(uint min, uint max)
        {
            sync_count_++; //여기서 인크리먼트
            // The result lies in [min, max). For example, NextRand(3, 7) takes x % 4 + 3, giving 3
            // to 6. If min equals max, the modulo divides by zero and throws.
            return (WELLRNG512() % (max - min) + min);
        }
        public ulong NextRand(uint max)
        {
            sync_count_++; //여기서 인크리먼트
            return (WELLRNG512() % max);
        }
        #endregion

        ulong WELLRNG512()
        {
            ulong a, b, c, d;
            a = state_[index_];
            c = state_[(index_ + 13) & 15];
            b = a ^ c ^ (a << 16) ^ (c << 15);
            c = state_[(index_ + 9) & 15];
            c ^= (c >> 11);
            a = state_[index_] = b ^ c;
            d = a ^ ((a << 5) & 0xda442d20UL);

            // Adding 15 and masking steps the index back by one modulo 16, so 0 becomes 15, and
            // the next call starts from the word just written.
            index_ = (index_ + 15) & 15;
            a = state_[index_];
            state_[index_] = a ^ b ^ d ^ (a << 2) ^ (b << 18) ^ (c << 28);
            return state_[index_];
        }
    }
}
