using System;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;
using static Module1;
using CString = CStringT_char_StrTraitMFCDLL_wchar_t_0x01;
using Sample = CLastNSecAverageCapturedFrameRateCalculator.Sample;

namespace CaptureCore.Tests
{
    public unsafe class NativeHelperTests
    {
        const int E_INVALIDARG = unchecked((int)0x80070057), E_OUTOFMEMORY = unchecked((int)0x8007000E);

        static int I(void* p, int offset) => *(int*)((byte*)p + offset);

        static int[] Ints(int* p, int n) => Enumerable.Range(0, n).Select(i => p[i]).ToArray();

        static bool Mapped(void* p) => File.ReadLines("/proc/self/maps").Select(l => l.Split(' ')[0].Split('-'))
            .Any(r => Convert.ToUInt64(r[0], 16) <= (ulong)p && (ulong)p < Convert.ToUInt64(r[1], 16));

        static byte[] Text(CString* s) => Enumerable.Range(0, 4096).Select(i => ((byte*)I(s, 0))[i]).TakeWhile(b => b != 0).ToArray();

        static void Assign(CString* s, string text, uint codePage)
        {
            fixed (char* w = text) AssignNarrowString(s, w, codePage);
        }

        [Fact]
        public void DisablingSoundcardCaptureEndsTheCapturedSessionOfTheCaptureCore()
        {
            var organizer = TormeraComponents.MM.MMHolder.MusicOrganizer;
            TormeraComponents.MM.MMHolder.MusicOrganizer = new TormeraComponents.MM.MusicOrganizerT();
            CCaptureCore* core = CreateCaptureCore();
            var session = (CCapturedTormeraSession*)((byte*)core + 292);
            CaptureCoreInitialize(core, new ManagedInterfaces.FeaturesValidator(), null, (ITormeraManager*)@new(4));
            *(int*)((byte*)session + 4) = 7;
            CaptureCoreSetRecordSoundcardFeatureState(core, Capture.FeatureState.Enabled);
            Assert.Equal(7, GetCapturedSessionId(session));
            CaptureCoreSetRecordSoundcardFeatureState(core, Capture.FeatureState.Disabled);
            CaptureCoreSetRecordSoundcardFeatureState(core, Capture.FeatureState.Disabled);
            Assert.Equal(new[] { 7 }, TormeraComponents.MM.MMHolder.MusicOrganizer.EndedSessionIds);
            Assert.Equal(0, GetCapturedSessionId(session));
            DestroyCaptureCore(core);
            TormeraComponents.MM.MMHolder.MusicOrganizer = organizer;
        }

        [Fact]
        public void WideStringIsConvertedIntoTheCodePageAndFreedWithTheCString()
        {
            var s = (CString*)@new(132);
            Assign(s, "café", 1252);
            Assert.Equal((int)s + 4, I(s, 0));
            Assert.Equal(new byte[] { 0x63, 0x61, 0x66, 0xE9 }, Text(s));
            Assign(s, new string('x', 200), 1252);
            void* heap = (void*)I(s, 0);
            Assert.Equal(Enumerable.Repeat((byte)'x', 200), Text(s));
            DestroyNarrowString(s);
            Assert.False(Mapped(heap));
            Assign(s, null, 1252);
            Assert.Equal(0, I(s, 0));
            DestroyNarrowString(s);
        }

        [Fact]
        public void ConversionRetriesWithTheSizeTheCodePageNeeds()
        {
            var s = (CString*)@new(132);
            foreach (int pairs in new[] { 4, 40 })
            {
                string text = string.Concat(Enumerable.Repeat("日a", pairs));
                Assign(s, text, 50220);
                Assert.Equal(Encoding.GetEncoding(50220).GetBytes(text), Text(s));
                Assert.Equal(pairs == 4, I(s, 0) == (int)s + 4);
            }
        }

        [Fact]
        public void FailedConversionFreesItsBufferAndThrowsTheWin32Error()
        {
            var s = (CString*)@new(132);
            Assert.Equal(E_INVALIDARG, Assert.Throws<COleException>(() => Assign(s, new string('x', 200), 12345)).HResult);
            Assert.False(Mapped((void*)I(s, 0)));
        }

        [Fact]
        public void PairsAreMovedSwappedAndReleaseWhatTheyOwn()
        {
            int* p = (int*)@new(8), r = (int*)@new(8);
            void* owned = @new(16);
            p[0] = 9; r[0] = 5; r[1] = (int)owned;
            Assert.True(MoveAssign((tagBSTR*)p, (tagBSTR*)r) == p);
            Assert.Equal(new[] { 5, (int)owned, 0, 0 }, new[] { p[0], p[1], r[0], r[1] });
            Assert.True(MoveAssign((tag_wireBRECORD*)r, (tag_wireBRECORD*)p) == r);
            p[0] = 1;
            SwapVariantArrays((CArray_tagVARIANT_0x01_8*)p, (CArray_tagVARIANT_0x01_8*)r);
            Assert.Equal(new[] { 5, (int)owned, 1, 0 }, new[] { p[0], p[1], r[0], r[1] });
            DeleteOwnedUnknown((tag_wireBRECORD*)r);
            DeleteOwnedUnknown((tagBSTR*)p);
            Assert.False(Mapped(owned));
        }

        [Fact]
        public void VariantAllocationHoldsCountVariantsUpToItsLengthLimit()
        {
            Assert.True(AllocateVariants(null, 0) == null);
            ((byte*)VariantArrayAllocate(null, 1))[15] = 1;
            ((byte*)AllocateVariants(null, 256))[4095] = 1;
            Assert.Throws<std.length_error>(() => AllocateVariants(null, 268435456));
            Assert.Throws<std.length_error>(() => VariantArrayAllocate(null, 268435456));
        }

        [Fact]
        public void CriticalSectionInitAnswersZeroOrTheWin32ErrorAsHResult()
        {
            var section = (CCriticalSection*)@new(32);
            Assert.Equal(0, CriticalSectionInit(section));
            Assert.Equal(-1, I(section, 12));
            // a section whose RTL_CRITICAL_SECTION would lie at the null address
            Assert.Equal(E_INVALIDARG, CriticalSectionInit((CCriticalSection*)(nint)(-8)));
        }

        [Fact]
        public void OleErrorsBecomeTheirExceptions()
        {
            Assert.Throws<CMemoryException>(() => AtlThrow(E_OUTOFMEMORY));
            Assert.Equal(E_INVALIDARG, Assert.Throws<COleException>(() => AtlThrow(E_INVALIDARG)).HResult);
            var buffer = (sbyte**)@new(132);
            Assert.Equal(E_INVALIDARG, Assert.Throws<COleException>(() => AllocConversionBuffer(buffer, -1, (sbyte*)(buffer + 1), 128)).HResult);
            Assert.Throws<CMemoryException>(() => AllocConversionBuffer(buffer, int.MaxValue, (sbyte*)(buffer + 1), 128));
        }

        [Fact]
        public void DeleteFileDeletesOrAnswersFileNotFound()
        {
            string path = Path.GetTempFileName();
            fixed (char* name = path)
            {
                Assert.Equal(1, DeleteFile(name));
                Assert.False(File.Exists(path));
                Assert.Equal(0, DeleteFile(name));
                Assert.Equal(2u, GetLastError());
            }
        }

        [Fact]
        public void KeysHashByFnv1aAndTheTableRehashesWhenOneMoreWouldPassItsLoadFactor()
        {
            int key = 0x04030201;
            Assert.Equal(0x5734A87Du, HashKey(&key));
            var table = (int*)@new(32);
            *(float*)table = 1.0f;
            table[7] = 8;
            table[2] = 7;
            Assert.False(HashTableNeedsRehash((std.fk*)table));
            table[2] = 8;
            Assert.True(HashTableNeedsRehash((std.fk*)table));
        }

        // 4 buckets; list order B A C (bucket 1) D (bucket 2): n = head, A, B, C, D
        static int* NewTable(out int[] n)
        {
            var table = (int*)@new(32);
            n = Enumerable.Range(0, 5).Select(i => (int)AllocateListNodes(null, 1)).ToArray();
            int* buckets = (int*)AllocateBuckets(null, 8);
            *(int*)n[0] = *(int*)(n[0] + 4) = buckets[0] = buckets[1] = buckets[2] = buckets[3] = buckets[4] = buckets[5] = buckets[6] = buckets[7] = n[0];
            table[1] = n[0]; table[3] = (int)buckets; table[6] = 3; table[7] = 4;
            int[] hash = { 1, 5, 1, 2 }, before = { n[0], n[1], n[0], n[0] };
            for (int i = 0; i < 4; i++) HashTableInsertAt((std.fk*)table, (uint)hash[i], (std.hp*)before[i], (std.hp*)n[i + 1]);
            return table;
        }

        [Fact]
        public void InsertAtLinksTheNodeAndKeepsItsBucketBounds()
        {
            int* table = NewTable(out int[] n);
            Assert.Equal(4, table[2]);
            Assert.Equal(new[] { n[2], n[3], n[1], n[4], n[0] }, n.Select(node => I((void*)node, 0)));
            Assert.Equal(new[] { n[4], n[2], n[0], n[1], n[3] }, n.Select(node => I((void*)node, 4)));
            Assert.Equal(new[] { n[0], n[0], n[2], n[3], n[4], n[4], n[0], n[0] }, Ints((int*)table[3], 8));
        }

        [Fact]
        public void ClearGuardClearsTheTableItGuardsOnly()
        {
            int* table = NewTable(out int[] n);
            var guard = (int*)@new(4);
            DestroyClearGuard((std.fk._Clear_guard*)guard);
            Assert.Equal(4, table[2]);
            *guard = (int)table;
            DestroyClearGuard((std.fk._Clear_guard*)guard);
            Assert.Equal(new[] { 0, n[0], n[0] }, new[] { table[2], I((void*)n[0], 0), I((void*)n[0], 4) });
            Assert.Equal(Enumerable.Repeat(n[0], 8), Ints((int*)table[3], 8));
            Assert.All(n.Skip(1), node => Assert.False(Mapped((void*)node)));
        }

        [Fact]
        public void AllocatorsGiveNullForNoneAndRejectCountsPastTheirLimit()
        {
            Assert.True(AllocateBuckets(null, 0) == null && AllocateListNodes(null, 0) == null && AllocateWideChars(null, 0) == null
                && AllocateContainerProxies(null, 0) == null && AllocateFrameRateSamples(null, 0) == null && AllocateFrameRateSamplePointers(null, 0) == null);
            foreach (Action allocate in new Action[] { () => AllocateBuckets(null, 1073741824), () => AllocateListNodes(null, 153391690),
                () => AllocateWideChars(null, 2147483648), () => AllocateContainerProxies(null, 536870912), () => AllocateFrameRateSamples(null, 134217728), () => AllocateFrameRateSamplePointers(null, 1073741824), () => AllocateAlignedBlock(uint.MaxValue - 30) })
                Assert.Throws<std.bad_array_new_length>(allocate);
        }

        [Fact]
        public void BigBlocksAreAlignedBy32AndGiveBackTheirStart()
        {
            var blocks = new[] { (nint)AllocateBuckets(null, 1024), (nint)AllocateListNodes(null, 147), (nint)AllocateWideChars(null, 2048),
                (nint)AllocateContainerProxies(null, 512), (nint)AllocateFrameRateSamples(null, 128), (nint)AllocateFrameRateSamplePointers(null, 1024) };
            for (int i = 0; i < blocks.Length; i++)
            {
                void* start = (void*)blocks[i];
                uint bytes = i == 1 ? 4116u : 4096u, asked = bytes;
                ((byte*)start)[bytes - 1] = 1;
                Assert.Equal(0L, (long)blocks[i] % 32);
                AdjustAlignedBlockToStart(&start, &bytes);
                Assert.Equal(asked + 35, bytes);
                Assert.InRange((long)blocks[i] - (long)start, 4, 35);
                delete(start, bytes);
                Assert.False(Mapped((void*)blocks[i]));
            }
            var block = (void**)@new(12);
            *block = AllocateAlignedBlock(4096);
            *(int*)((byte*)*block - 4) = (int)*block - 40;
            Assert.Throws<ArgumentException>(() => AdjustAlignedBlockToStart(block, (uint*)(block + 1)));
        }

        [Fact]
        public void RangeMovesCopyOverlappingRangesAndValueConstructionZeroes()
        {
            var a = (int*)@new(44);
            for (int i = 0; i < 11; i++) a[i] = i + 1;
            Assert.True(CopyFrameRateSamplePointers((Sample**)a, (Sample**)(a + 4), (Sample**)(a + 6)) == (Sample**)(a + 10));
            Assert.True(CopyFrameRateSamplePointersByMemmove((Sample**)a, (Sample**)(a + 5), (Sample**)(a + 1)) == (Sample**)(a + 6));
            Assert.True(ZeroFrameRateSamplePointers((Sample**)(a + 7), 3) == (Sample**)(a + 10));
            Assert.Equal(new[] { 1, 1, 2, 3, 4, 5, 1, 0, 0, 0, 11 }, Ints(a, 11));
        }

        [Fact]
        public void PercentIsZeroForNoTotalAndTruncatedOtherwise()
        {
            Assert.Equal(new[] { 0, 33, 100 }, new[] { CalculatePercent(5, 0), CalculatePercent(1, 3), CalculatePercent(7, 7) });
        }

        [Fact]
        public void ThumbnailIsDarkWhenTheMeanOfItsFrameIsAtMost20()
        {
            var properties = new ThumbnailProperties(0, 2, 1, 24, false);
            byte[] image = { 20, 20, 20, 20, 20, 20, 20, 20, 255 };
            Assert.True(IsThumbnailDark(image, properties));
            image[0] = 21;
            Assert.False(IsThumbnailDark(image, properties));
        }

        static byte[] Serialize(CArray_ProfileData* array, byte[] input)
        {
            var stream = input == null ? new MemoryStream() : new MemoryStream(input);
            var archive = (CArchive*)@new(28);
            ArchiveConstruct(archive, stream, input != null);
            try { SerializeProfileArray(array, archive); }
            finally { ArchiveDestruct(archive); }
            return stream.ToArray();
        }

        [Fact]
        public void ProfileArrayIsWrittenToAndReadBackFromAnArchive()
        {
            CArray_ProfileData* array = (CArray_ProfileData*)@new(20), back = (CArray_ProfileData*)@new(20);
            ProfileArraySetSize(array, 3, -1);
            for (int i = 0; i < 156; i++) ((byte*)I(array, 4))[i] = (byte)i;
            byte[] written = Serialize(array, null);
            Assert.Equal(158, written.Length);
            Serialize(back, written);
            Assert.Equal(3, I(back, 8));
            Assert.Equal(Ints((int*)I(array, 4), 39), Ints((int*)I(back, 4), 39));
        }

        [Fact]
        public void ShortOrBrokenArchiveThrows()
        {
            var array = (CArray_ProfileData*)@new(20);
            Assert.Equal(3, Assert.Throws<CArchiveException>(() => Serialize(array, new byte[] { 3, 0, 1, 2 })).Cause);
            Assert.Equal(3, Assert.Throws<CArchiveException>(() => Serialize(array, new byte[] { 3 })).Cause);
            Assert.Throws<CInvalidArgException>(() => Serialize(array, new byte[] { 255, 255, 255, 255, 255, 255 }));
            Assert.Throws<CInvalidArgException>(() => SerializeProfileElements(null, null, 1));
        }

        [Fact]
        public void HookStreamDescriptorsReachTheirNativeLayout()
        {
            CCaptureCore* core = CreateCaptureCore();
            var hooks = GetMetaWebEx((IMetaWebEx_Handle*)((byte*)core + 12)).InternetVideoFeature.GetHookEngine();
            var frame = new MetaWebEx.VideoFrameDesc { Width = 2, Height = 3, Pitch = 8, Size = 24, FourCc = 1, FourCcEx = 5, Bpp = 32 };
            ((MetaWebEx.VideoHook)hooks.GetVideoHook()).SetStreamDesc(3, new MetaWebEx.VideoHookStreamDesc
                { Format = frame, HWnd = (IntPtr)0x1234, OriginalWidth = 640, OriginalHeight = 480, OriginalWidthHeightCanBeExtractedFromWindow = true });
            var video = (int*)@new(44);
            Assert.True(VideoHookNativeGetStreamDesc((CVideoHookNative*)((byte*)core + 464), 3, (VideoHookStreamDesc*)video));
            Assert.Equal(new[] { 2, 3, 8, 24, 1, 5, 32, 0x1234, 640, 480, 1 }, Ints(video, 11));
            frame = VideoFrameDescFromNative((VideoFrameDesc*)video);
            Assert.Equal(new uint[] { 2, 3, 8, 24, 1, 5, 32 }, new[] { frame.Width, frame.Height, frame.Pitch, frame.Size, frame.FourCc, frame.FourCcEx, frame.Bpp });

            var wave = new MetaWebEx.WaveFormatEx { FormatTag = 1, Channels = 2, SamplesPerSec = 44100, AvgBytesPerSec = 176400, BlockAlign = 4, BitsPerSample = 16, Size = 22 };
            ((MetaWebEx.AudioHook)hooks.GetAudioHook()).SetStreamDesc(4, new MetaWebEx.AudioHookStreamDesc { Format = wave, Name = "Speakers" });
            var audio = (ushort*)@new(24);
            Assert.True(AudioHookNativeGetStreamDesc((CAudioHookNative*)((byte*)core + 448), 4, (AudioHookStreamDesc*)audio));
            Assert.Equal(new[] { 1, 2, 44100, 0, 0xB110, 2, 4, 16, 22 }, Enumerable.Range(0, 9).Select(i => (int)audio[i]));
            Assert.Equal("Speakers", new string(CStringGetString((ATL.ae*)(audio + 10))));
            DestroyAudioHookStreamDesc((AudioHookStreamDesc*)audio);
            Assert.Equal(0, I(audio, 20));
            DestroyCaptureCore(core);
        }
    }
}
