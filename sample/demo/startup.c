/* The least startup the sample needs: the initial stack pointer and the reset vector. */
extern int main(void);

void Reset_Handler(void)
{
    main();
    while (1)
    {
    }
}

__attribute__((section(".isr_vector"), used))
void (*const vectors[])(void) = { (void (*)(void))0x20005000, Reset_Handler };
